using UnityEngine;

/// <summary>
/// Menu decoration: drops up to 60 ammo objects, one every 0.5 s after a 1 s delay.
/// </summary>
public class MainMenuDropper : MonoBehaviour
{
    public GameObject ammo;
    float dropspeed;
    float rndm;
    float amount;
    // Start is called before the first frame update
    void Start()
    {
        dropspeed = Time.time + 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (dropspeed < Time.time && amount < 60) {
            amount++;
            // Random horizontal spread of plus or minus 2 units around this object.
            rndm = Random.Range(-2f, 2f);
            Vector3 pos = new Vector3(transform.position.x + rndm,transform.position.y,transform.position.z);
            Instantiate(ammo, pos, transform.rotation);
            dropspeed = Time.time + 0.5f;
        
        }
    }
}

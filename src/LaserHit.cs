using UnityEngine;

/// <summary>
/// Deals 5 per entry; staying inside does no more damage.
/// </summary>
public class LaserHit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponent<Movement>().Health -= 5f;
        }
    }
}

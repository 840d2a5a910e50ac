using UnityEngine;

public class ShowHP : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float hp = player.GetComponentInChildren<Movement>().Health;
        float maxhp = player.GetComponentInChildren<Movement>().maxHP;
        // Clamps to zero so negative health never gives a negative scale.
        if ((hp / maxhp) <= 0)
        {
            transform.GetComponent<RectTransform>().localScale = new Vector3(0, 1, 1);
        }
        else
        {
            transform.GetComponent<RectTransform>().localScale = new Vector3((hp / maxhp), 1, 1);
        }
    }
}

/*
 * Scales this health bar's width to the hp fraction of the enemy two levels up the hierarchy.
 */
using UnityEngine;

public class ShowEnemyHP : MonoBehaviour
{
    private float hp;
    private float maxhp;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        GameObject obj = gameObject.transform.parent.gameObject.transform.parent.gameObject;
        if(obj.GetComponent<GoatBoss>() != null)
        {
            hp = obj.GetComponent<GoatBoss>().hp;
            // The boss uses a fixed maximum of 1500; other enemies read hp and maxhp from AI.
            maxhp = 1500;
        }
        else
        {
            hp = obj.GetComponent<AI>().hp;
            maxhp = obj.GetComponent<AI>().maxhp;
        }
        // A fraction at or below zero gives zero width; otherwise the width is the fraction
        // itself, so hp 750 of 1500 gives 0.5.
        if ((hp / maxhp) <=0)
        {
            transform.GetComponent<RectTransform>().localScale = new Vector3(0, 1, 1);
        }
        else
        {
            transform.GetComponent<RectTransform>().localScale = new Vector3((hp / maxhp), 1, 1);
        }
    }
}

/*
 * Lets the player's kick hurt enemies. While the parent Movement's kick1 flag is set, an Enemy
 * entering or staying in this trigger loses 20 hp.
 */
using UnityEngine;

public class Kicktrigger : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Enemy" && this.gameObject.transform.parent.GetComponent<Movement>().kick1 && Time.time > this.gameObject.transform.parent.GetComponent<Movement>().oneattime)
        {
            collision.GetComponent<AI>().hp = collision.GetComponent<AI>().hp - 20f;
            this.gameObject.transform.parent.GetComponent<Movement>().oneattime = Time.time + 0.5f;
        }
    }


    /// <summary>
    /// The 0.5 s cooldown is stored on Movement, not per enemy. Enter and Stay share it, and two
    /// enemies in range at once share it too, so only the first one reported is hurt.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy" && this.gameObject.transform.parent.GetComponent<Movement>().kick1 && Time.time > this.gameObject.transform.parent.GetComponent<Movement>().oneattime)
        {
            collision.GetComponent<AI>().hp = collision.GetComponent<AI>().hp - 20f;
            this.gameObject.transform.parent.GetComponent<Movement>().oneattime = Time.time + 0.5f;
        }
    }
}

/*
 * Enemy gun on a trigger collider that fires at the object named "MainCharacter" when it enters
 * and while it stays inside. Both callbacks share the ready timer, so shots come at most every 0.2
 * s. Bullets start at the parent's position, aim one unit below the character's pivot and are
 * destroyed after 2 s.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public GameObject bullet;
    /// <summary>
    /// Time.time after which the next shot is allowed.
    /// </summary>
    private float ready = 0;
    private GameObject other = null;
    
    private void Start() {

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        other = collision.gameObject;
        if (collision.name == "MainCharacter" && Time.time > ready)
        {
            Vector3 target = new Vector3 (collision.transform.position.x,collision.transform.position.y-1,collision.transform.position.z);
            Vector3 dir = (target - transform.position).normalized;
            Quaternion rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
            GameObject clone = GameObject.Instantiate(bullet, this.transform.parent.transform.position, rotation);
            // The velocity is 1000 × fixedDeltaTime units per second, 20 at a 0.02 s step. The
            // direction is measured from this object, not from the parent where the bullet spawns.
            clone.GetComponent<Rigidbody2D>().velocity = (target - transform.position).normalized * 1000 * Time.fixedDeltaTime;
            ready = Time.time + 0.2f;
            Destroy(clone, 2);
        }
    }

    /// <summary>
    /// Runs every physics step while the player is inside, so firing continues at the 0.2 s rate.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        other = collision.gameObject;
        if (collision.name == "MainCharacter" && Time.time > ready)
        {
            Vector3 target = new Vector3(collision.transform.position.x, collision.transform.position.y - 1, collision.transform.position.z);
            Vector3 dir = (target - transform.position).normalized;
            Quaternion rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
            GameObject clone = GameObject.Instantiate(bullet, this.transform.parent.transform.position, rotation);
            clone.GetComponent<Rigidbody2D>().velocity = (target - transform.position).normalized * 1000 * Time.fixedDeltaTime;
            ready = Time.time + 0.2f;
            Destroy(clone, 2);
        }
    }
}

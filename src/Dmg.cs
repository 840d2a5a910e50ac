/*
 * Takes dmg from a Player that stays in this trigger, at most once every 1.5 s.
 */
using UnityEngine;

public class Dmg : MonoBehaviour
{
    public float canAttac, dmg;
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && Time.time > canAttac)
        {
            other.gameObject.GetComponentInChildren<Movement>().Health = other.gameObject.GetComponentInChildren<Movement>().Health - dmg;
            canAttac = Time.time + 1.5f;
        }
    }
}

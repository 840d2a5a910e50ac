/*
 * Sets the player's Health to 0 on contact, but only while the parent GoatBoss has hp above zero.
 */
using UnityEngine;

public class Headbutt : MonoBehaviour
{
    public float dmg;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && this.transform.parent.GetComponent<GoatBoss>().hp >0)
        {
            other.GetComponent<Movement>().Health = 0f;
        }
    }
}

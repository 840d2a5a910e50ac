/*
 * Gives reserve ammo to the player on contact: a random slot of Movement.maxammo gets 70 (UZI), 60
 * (AK) or 3 (RPG) rounds, then the pickup destroys itself.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    private float maxammo;
    public float reward;
    private int numbr;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Integer Random.Range excludes its upper bound, so with three slots numbr is 0, 1 or
            // 2.
            numbr = Random.Range(0, collision.gameObject.GetComponent<Movement>().maxammo.Length);
            if (numbr == 0)
            {
                collision.gameObject.GetComponent<Movement>().maxammo[numbr] += 7 * 10;
            }
            else if (numbr == 1)
            {
                collision.gameObject.GetComponent<Movement>().maxammo[numbr] += 6 * 10;
            }
            else if (numbr == 2)
            {
                collision.gameObject.GetComponent<Movement>().maxammo[numbr] += 3;
            }

            Destroy(gameObject);
        }
    }

}

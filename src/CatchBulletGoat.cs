/*
 * Turns projectile hits on the boss's child hitbox into damage on the parent's GoatBoss: UZI costs
 * 10 hp, AK 25 and RPG 200. Each projectile is destroyed on contact. An RPG also spawns the exp
 * prefab, plays its sound, hides its sprite after 0.2 s and fades its volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatchBulletGoat : MonoBehaviour
{
    public GameObject exp;
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "UZI")
        {
            this.gameObject.transform.parent.gameObject.GetComponent<GoatBoss>().hp = this.gameObject.transform.parent.gameObject.GetComponent<GoatBoss>().hp - 10f;
            Destroy(other.gameObject);
        }
        if (other.tag == "AK")
        {
            this.gameObject.transform.parent.gameObject.GetComponent<GoatBoss>().hp = this.gameObject.transform.parent.gameObject.GetComponent<GoatBoss>().hp - 25f;
            Destroy(other.gameObject);

        }
        if (other.tag == "RPG")
        {
            this.gameObject.transform.parent.gameObject.GetComponent<GoatBoss>().hp = this.gameObject.transform.parent.gameObject.GetComponent<GoatBoss>().hp - 200f;
            GameObject explosion = Instantiate(exp, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            StartCoroutine(Explosive(explosion));
        }
    }

    IEnumerator Explosive(GameObject explosion)
    {
        explosion.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        explosion.GetComponent<SpriteRenderer>().enabled = false;
        while (explosion.GetComponent<AudioSource>().volume > 0f)
        {
            explosion.GetComponent<AudioSource>().volume -= 0.1f;
            yield return new WaitForSeconds(0.1f);
            // The destroy check is inside the loop, so the explosion is removed right after the
            // wait in which volume reaches zero. Destroy takes effect at the end of the frame, so
            // the loop test can still read the volume and ends.
            if (explosion.GetComponent<AudioSource>().volume <= 0f)
            {
                Destroy(explosion);
            }
        }

    }
}

/*
 * Sits on an enemy's child hitbox and turns projectile hits into damage on the parent's AI: UZI
 * costs 10 hp, AK 25 and RPG 200. The projectile is destroyed on contact. An RPG also spawns the
 * exp prefab, whose sound plays while its sprite hides after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatchBullet : MonoBehaviour
{
    public GameObject exp;
    void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag == "UZI")
        {
            this.gameObject.transform.parent.gameObject.GetComponent<AI>().hp = this.gameObject.transform.parent.gameObject.GetComponent<AI>().hp - 10f;
            Destroy(other.gameObject);
        }
        if (other.tag == "AK")
        {
            this.gameObject.transform.parent.gameObject.GetComponent<AI>().hp = this.gameObject.transform.parent.gameObject.GetComponent<AI>().hp - 25f;
            Destroy(other.gameObject);

        }
        if (other.tag == "RPG")
        {
            this.gameObject.transform.parent.gameObject.GetComponent<AI>().hp -= 200f;
            GameObject explosion = Instantiate(exp, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            StartCoroutine(Explosive(explosion));
        }
    }

    IEnumerator Explosive(GameObject explosion) {
        explosion.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        explosion.GetComponent<SpriteRenderer>().enabled = false;
        // Volume drops 0.1 every 0.1 s, so from full volume the sound fades in about one second
        // before the explosion object is destroyed.
        while (explosion.GetComponent<AudioSource>().volume > 0f)
        {
            explosion.GetComponent<AudioSource>().volume -= 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        if (explosion.GetComponent<AudioSource>().volume <= 0f) {
            Destroy(explosion);
        }
    }
}

/*
 * Acts as a grenade's fuse and blast area. Trigger starts Ticking, which waits two seconds, shows
 * the sibling Explosion sprite and plays a sound. If the player was in this trigger recently, it
 * takes 50 Health from MainCharacter. It then hides the sprites and destroys the grenade two
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrenadeTrigger : MonoBehaviour
{

    bool damageplr;
    float inside;
    void Start()
    {
        inside = Time.time;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.name == "MainCharacter")
        {
            damageplr = true;
            // inside marks 0.2 s after the last contact. A player who left more than 0.2 s before
            // the blast is not hit, even though damageplr is still set.
            inside = Time.time + 0.2f;
        }
    }

    public void Trigger(){
        StartCoroutine(Ticking());
    }
    public IEnumerator Ticking()
    {
        yield return new WaitForSeconds(1f);
        for(int i = 10; i > 0; i--)
        {
            yield return new WaitForSeconds(0.1f);
        }
        this.transform.parent.transform.Find("Explosion").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        this.transform.GetComponent<AudioSource>().Play();

        if (inside < Time.time)
        {
            damageplr = false;
        }
        if (damageplr)
        {
            
            damageplr = false;
            GameObject.Find("MainCharacter").gameObject.GetComponent<Movement>().Health -= 50f;
        }
        yield return new WaitForSeconds(0.2f);
        this.transform.parent.transform.Find("Explosion").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        this.transform.parent.GetComponent<SpriteRenderer>().enabled = false;

        yield return new WaitForSeconds(2f);
        Destroy(this.gameObject.transform.parent.gameObject);
    }
}

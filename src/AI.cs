/*
 * Runs a regular enemy. While hp is above zero, each frame it walks left in its local space, turns
 * its child transform desp toward the player and swaps between two sprites. An object named UFO
 * does none of this and only starts Startoffset. Other scripts lower hp. Once hp is zero or less,
 * Death runs once, may drop a pickup, lowers the alive count on the GM object's Waves component
 * and destroys the enemy two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour
{
    public GameObject player;
    public Transform desp;

    private float canTurn;

    public Sprite s1, s2;
    public float turn;
    public float canChange;
    public float hp, maxhp,speed;
    public bool dead;

    public float downorup;
    public bool up;

    public GameObject ammoitem,meditem;

    public GameObject gm;
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GM");
    }

    // Update is called once per frame
    void Update()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        if (hp > 0)
        {
            if (this.gameObject.name == "UFO") { StartCoroutine(Startoffset()); }
            else
            {
            base.transform.Translate(Vector2.left * speed * Time.deltaTime);
            // canTurn allows one facing change every 0.5 s. For example, a flip at time 10.0
            // blocks the next flip until after 10.5.
            if (desp.position.x < player.transform.position.x && Time.time > canTurn)
            {
                canTurn = Time.time + 0.5f;
                desp.rotation = Quaternion.Euler(0, 180, 0);
            }
            if (desp.position.x > player.transform.position.x && Time.time > canTurn)
            {
                canTurn = Time.time + 0.5f;
                desp.rotation = Quaternion.Euler(0, 0, 0);
            }

            // turn must start at 1 or 2, or the sprite never changes. Each branch sets the other
            // value and a new 1.5 s deadline, so the sprite alternates s1, s2, s1.
            if (turn == 1 && Time.time > canChange)
            {
                GetComponent<SpriteRenderer>().sprite = s1;
                turn = 2;
                canChange = Time.time + 1.5f;
            }
            else if (turn == 2 && Time.time > canChange)
            {
                GetComponent<SpriteRenderer>().sprite = s2;
                turn = 1;
                canChange = Time.time + 1.5f;
            }
            }
            } else 
        if (!dead)
        {
            // Death sets dead before its first wait, so this starts only once even though hp stays
            // at zero or below on later frames.
            StartCoroutine(Death());
        }
    }

    IEnumerator Death()
    {
        dead = true;
        DropItem(); 
        gm.GetComponent<Waves>().alive = gm.GetComponent<Waves>().alive - 1;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        if (gameObject.name == "UFO") { gameObject.GetComponent<Rigidbody2D>().constraints &= ~RigidbodyConstraints2D.FreezePositionY; }
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }


    private int numbr;
    /// <summary>
    /// Next(1, 4) gives 1 to 3 and Next(1, 15) gives 1 to 14. A 2 drops ammo and a 3 drops a
    /// medkit, so a UFO drops something 2 times in 3, and other enemies 2 times in 14.
    /// </summary>
    void DropItem()
    {
        System.Random rndm = new System.Random();
        if (gameObject.name == "UFO")
        {
            numbr = rndm.Next(1, 4);
        }
        else numbr = rndm.Next(1, 15);
        if (numbr == 2)
        {
            Instantiate(ammoitem, this.gameObject.transform.position, this.gameObject.transform.rotation);
        }
        else if (numbr == 3)
        {
            Instantiate(meditem, this.gameObject.transform.position, this.gameObject.transform.rotation);
        }
    }

    IEnumerator Startoffset()
    {
        yield return new WaitForSeconds(1.5f);
        if (player.transform.position.x > transform.parent.transform.position.x)
        {
            yield return new WaitForSeconds(0.05f);
            this.transform.parent.transform.position += new Vector3(0.025f, 0, 0);
        }

        else if (player.transform.position.x <= transform.parent.transform.position.x)
        {
            yield return new WaitForSeconds(0.05f);
            this.transform.parent.transform.position -= new Vector3(0.025f, 0, 0);
        }
    }


}

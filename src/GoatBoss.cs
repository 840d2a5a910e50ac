/*
 * Runs a two-stage boss. In stage 1 it walks left until past finalpos.x, then starts one Shoot
 * loop that throws a grenade at the player every second while hp is at least 100. When hp drops
 * below 500 it moves to stage 2 and starts Jump. If the last jump sprite is InAir, Jump charges
 * left toward x = -4, and passing the player's x sets the player's Health to 0. Shoot and Jump run
 * independently.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoatBoss : MonoBehaviour
{
    float stage = 1;
    public float hp;
    public float dmg;
    public GameObject goat;
    public Vector3 finalpos;
    public Sprite[] anim;
    public Sprite[] jump;
    public Sprite shoot;
    bool walking;
    public Sprite InAir;
    float wait1;
    public Sprite stand;
    GameObject plr,spawn;
    GameObject grenade1;
    bool activated;
    public GameObject explosion, grenade;
    float force, numbr,height;
    bool died;
    void Awake()
    {
      
    }

    void Start () {
        goat = this.gameObject;
        spawn = goat.transform.Find("GrenadeSpawn").gameObject;
        plr = GameObject.Find("MainCharacter").gameObject;
        goat.transform.rotation = new Quaternion(0, 180,0,0);
    }

    // Update is called once per frame
    void Update()
    {
        

        // Time.time is fixed within a frame and wait1 is set ahead of it, so this loop runs at
        // most once per frame. Each pass moves the boss 0.02 units.
        while (goat.transform.position.x > finalpos.x && stage == 1 && Time.time > wait1)
        {
            wait1 = Time.time + 0.005f;
            goat.transform.position += new Vector3(-0.02f, 0, 0);
            Walk();

        }
        // This runs every frame once the boss is past finalpos. Only the first Shoot sets
        // activated and fires; later calls return at once.
        if (goat.transform.position.x < finalpos.x && stage == 1) {
            walking = false;

            StartCoroutine(Shoot());
        }
        // Setting stage to 2 makes every stage-1 check in Update false, so Jump starts only once.
        if (hp < 500 && stage == 1) {
            stage = 2;
            StartCoroutine(Jump());
        }
    }

    IEnumerator Walk()
    {
        if (!walking)
        {
            walking = true;
            for (int i = 0;  i < 0; i++)
            {

                goat.GetComponent<SpriteRenderer>().sprite = anim[i];

                yield return new WaitForSeconds(0.1f);

                if (!walking)
                {
                    i = 100;
                }
            }
        }
    }

    IEnumerator Shoot()
    {
        if (!activated) {
            activated = true;
            yield return new WaitForSeconds(1f);
            goat.GetComponent<SpriteRenderer>().sprite = shoot;
            goat.transform.Find("Overlay").gameObject.GetComponent<SpriteRenderer>().enabled = true;
            while(hp >= 100)
            {
                // The aim point is raised above the player by the horizontal gap. For example, a
                // boss at x 8 and a player at x 2 aim 6 units above the player, which sends the
                // grenade on an arc.
                Vector3 target = new Vector3(plr.transform.position.x,plr.transform.position.y + (transform.position.x - plr.transform.position.x),plr.transform.position.z);
                
                grenade1 = Instantiate(grenade, spawn.transform.position, spawn.transform.rotation);
                // Force is the gap times 100, clamped to 300..600. A gap of 4.5 gives 450, a gap
                // of 8 gives 600, and a gap of 1 or a player to the right gives 300.
                if ((transform.position.x - plr.transform.position.x) * 100 > 600f)
                {
                    force = 600f;
                }
                else if ((transform.position.x - plr.transform.position.x) * 100 < 300f) 
                { force = 300f; }
                else
                {
                        force = (transform.position.x - plr.transform.position.x) * 100f; }
                // Speed is force times fixedDeltaTime along the unit direction. With a 0.02 s
                // fixed step, a force of 450 gives a speed of 9.
                grenade1.GetComponent<Rigidbody2D>().velocity = (target - transform.position).normalized * force * Time.fixedDeltaTime;              
                // The fuse starts at the throw, so each grenade goes off about two seconds later.
                grenade1.transform.Find("GameObject").GetComponent<GrenadeTrigger>().Trigger();
                yield return new WaitForSeconds(1f);
            }
        }
    }
    IEnumerator Jump()
    {
        goat.transform.Find("Overlay").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        for(int i = 0; i < 2; i++)
        {
            goat.GetComponent<SpriteRenderer>().sprite = jump[i];   
            yield return new WaitForSeconds(0.1f);
 
        }
        // The charge runs only if jump[1], the last sprite set above, is InAir. jump must have at
        // least two entries.
        if (goat.GetComponent<SpriteRenderer>().sprite == InAir)
        {
            while (goat.transform.position.x > -4)
            {
                goat.transform.position -= new Vector3(0.15f, 0, 0);
                // Each wait lasts at least a frame, so the charge moves about 0.15 units per
                // frame.
                yield return new WaitForSeconds(0.0005f);
                if (hp < 0f)
                {
                    goat.GetComponent<BoxCollider2D>().enabled = false;
                    Destroy(this.gameObject, 2f);
                }
                // died makes the player kill happen once, both here and in the check after the
                // loop.
                if (goat.transform.position.x < plr.transform.position.x && !died)
                {
                    died = true;
                    explosion.GetComponent<SpriteRenderer>().enabled = true;
                    goat.GetComponent<AudioSource>().Play();
                    plr.GetComponent<Movement>().Health = 0;
                    hp = 0;
                    goat.GetComponent<BoxCollider2D>().enabled = false;
                    Destroy(this.gameObject, 2f);
                }
            }
            if (goat.transform.position.x < plr.transform.position.x && !died)
            {
                died = true;
                explosion.GetComponent<SpriteRenderer>().enabled = true;
                goat.GetComponent<AudioSource>().Play();
                plr.GetComponent<Movement>().Health = 0;
                hp = 0;
                goat.GetComponent<BoxCollider2D>().enabled = false;
                Destroy(this.gameObject,2f);
            }
        }
        yield return new WaitForSeconds(0.5f);
        goat.GetComponent<SpriteRenderer>().sprite = stand;
        yield return new WaitForSeconds(1f);
        goat.transform.rotation = Quaternion.Euler(0, 0, 0);
    }
}

/*
 * Drives the player character from keyboard and mouse: walking, jumping, kicking, dropping a held
 * gun, reloading, firing, and the death fade back to the menu. Update reads input each frame and
 * starts coroutines for the timed parts. Those coroutines share state through the flags
 * walkingenabled, isreloading and canshoot. The held gun is read as a name string from the
 * WeaponChange component on chara, and each name maps to a fixed slot in ammo and maxammo: UZI 0,
 * AK 1, RPG 2. Reload places an RPG rocket under the "RPG" child, and fire later launches that
 * same rocket.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Movement : MonoBehaviour
{
    public GameObject chara;
    public Sprite lookright;
    public Sprite kickright;
    public Sprite kickright2;
    public Sprite kickright3;
    private float canJump;
    public float Health;
    public float maxHP;
    public Canvas youdied;
    private float alpha;
    /// <summary>
    /// kick1 is set while a kick animation plays. canshoot gates fire: each shot clears it and
    /// autof sets it back.
    /// </summary>
    public bool kick1,canshoot = true;
    /// <summary>
    /// Time after which the "r" key may start another reload; Reload moves it 1.5 seconds past a
    /// finished UZI or AK reload.
    /// </summary>
    private float readyreload = 0;
    private GameObject bullet1;
    /// <summary>
    /// True for the whole of a Reload run, including its 2 s wait, so a second Reload does nothing
    /// and Update skips fire.
    /// </summary>
    public bool isreloading = false;
    public float oneattime;
    /// <summary>
    /// Kick frames used while walking; Kick compares against WK[2], so it needs at least three
    /// entries.
    /// </summary>
    public Sprite[] WK;
    public Sprite sprite;
    public Sprite spritewpn;
    public AudioSource reloadsound;
    public GameObject bulletRPG;
    public GameObject bullet;
    public GameObject bulletAK;
    public GameObject barrel;
    public GameObject barrelAK;
    public GameObject barrelRPG;
    /// <summary>
    /// Walking frames; every loop in Walking is bounded by w.Length, so wAK and wUZI need at least
    /// as many entries as w.
    /// </summary>
    public Sprite[] w;
    public Sprite[] wAK;
    public Sprite[] wUZI;
    /// <summary>
    /// Update starts Walking only when this is false and sets it first, so held keys on later
    /// frames don't start more walk cycles.
    /// </summary>
    public bool walkingenabled;
    public GameObject brl;
    /// <summary>
    /// Rounds in the clip per slot (0 UZI, 1 AK, 2 RPG); maxammo holds the reserve per slot, which
    /// PickUp adds to and Reload draws from.
    /// </summary>
    public float[] ammo;
    public float[] maxammo;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any AudioSource set in the inspector with the one on this GameObject; Reload
        // plays it.
        reloadsound = gameObject.GetComponent<AudioSource>();
        // The death screen starts at zero alpha, and untilreset fades it in from there.
        youdied.transform.Find("Image").gameObject.GetComponent<CanvasRenderer>().SetAlpha(0);
        youdied.transform.Find("Text").gameObject.GetComponent<CanvasRenderer>().SetAlpha(0);

    }

    // Update is called once per frame
    void Update()
    {
        // Keeps chara turned to the same yaw as this object each frame, before input is applied.
        chara.transform.rotation = Quaternion.Euler(new Vector3(0, transform.eulerAngles.y, 0));
        if (Input.GetKey("d") && !Input.GetKey("a"))
        {
            // A fixed step of 0.1 units per frame, so speed depends on frame rate; holding both
            // keys gives no movement.
            chara.transform.position += new Vector3(0.1f, 0, 0);
            Quaternion parentRotate = chara.transform.rotation;
            parentRotate.y = 0;
            chara.transform.rotation = parentRotate;
            if(!walkingenabled){
                walkingenabled = true;
                StartCoroutine(Walking());
            }
        }
        if (Input.GetKey("a") && !Input.GetKey("d"))
        {
            chara.transform.position += new Vector3(-0.1f, 0, 0);
            Quaternion parentRotate2 = chara.transform.rotation;
            parentRotate2.y = 180;
            chara.transform.rotation = parentRotate2;
            if (!walkingenabled)
            {
                walkingenabled = true;
                StartCoroutine(Walking());
            }
        }
        // canJump is a one-second cooldown: a jump at Time.time 4.0 allows the next one after 5.0.
        if (Input.GetKey("w") && Time.time > canJump)
        {
            canJump = Time.time + 1;
            chara.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 5), ForceMode2D.Impulse);
        }
        // Dropping the gun hides the weapon child named by lastwpn, clears the name and shows the
        // unarmed sprite.
        if (Input.GetKey("z") && chara.GetComponent<WeaponChange>().holdingwpn == true)
        {
            Transform Gun = chara.transform.Find(chara.GetComponent<WeaponChange>().lastwpn);
            Gun.GetComponent<SpriteRenderer>().enabled = false;
            chara.GetComponent<WeaponChange>().lastwpn = "";
            chara.gameObject.GetComponent<SpriteRenderer>().sprite = lookright;
            chara.GetComponent<WeaponChange>().holdingwpn = false;
        }

        if (Input.GetKey("r") && readyreload < Time.time)
        {
            // A reload is offered whenever any gun is below its full clip (50, 30, 1), even if it is
            // not the one held; Reload then acts only on the held gun.
            if (ammo[0] < 50 || ammo[1] < 30 || ammo[2] < 1)
            {
                StartCoroutine(Reload());
            }
        }
        // GetMouseButtonDown kicks once per click, while GetMouseButton calls fire on every frame
        // the button is held, throttled by canshoot.
        if (Input.GetMouseButtonDown(0) && chara.GetComponent<WeaponChange>().holdingwpn == false)
        {
            kick1 = true;
            StartCoroutine(Kick());
        }
        else if (Input.GetMouseButton(0) && chara.transform.GetComponent<WeaponChange>().holdingwpn == true && isreloading == false)
        {
            fire();
        }
        // The collider turned off at death keeps untilreset to a single run.
        if (Health <= 0 && chara.GetComponent<BoxCollider2D>().enabled)
        {
            chara.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(untilreset());
        }

    }

    /// <summary>
    /// Plays one pass of walk frames, each taking 0.1 s (0.05 s before and after the sprite swap),
    /// with the frame set chosen by the held weapon. It then picks an idle sprite and clears
    /// walkingenabled so Update can start the next pass.
    /// </summary>
    private IEnumerator Walking()
    {
        if (walkingenabled == true && chara.GetComponent<WeaponChange>().holdingwpn == false)
        {
            for (int i = 0; i < w.Length; i++)
            {
                // Holding both d and a counts as not walking, matching Update, where that
                // combination doesn't move the character.
                if ((Input.GetKey("d") && !Input.GetKey("a")) || (Input.GetKey("a") && !Input.GetKey("d")))
                {
                    yield return new WaitForSeconds(0.05f);
                    chara.GetComponent<SpriteRenderer>().sprite = w[i];
                    yield return new WaitForSeconds(0.05f);
                }
                else
                {
                    // Setting i to 10 ends the loop at the next i < w.Length check for any w of up
                    // to 11 frames.
                    i = 10;
                    chara.GetComponent<SpriteRenderer>().sprite = lookright;
                    walkingenabled = false;
                }
                if (walkingenabled == false)
                {
                    i = 10;
                    chara.GetComponent<SpriteRenderer>().sprite = lookright;
                }
            }
            walkingenabled = false;
        }
        else if (chara.GetComponent<WeaponChange>().holdingwpn == true)
        {
            // AK and RPG share the wAK frames, and only "UZI" uses wUZI. Armed walking needs only
            // one key down, so holding both still animates.
            if (chara.GetComponent<WeaponChange>().lastwpn == "AK" || chara.GetComponent<WeaponChange>().lastwpn == "RPG")
            {
                for (int i = 0; i < w.Length; i++)
                {
                    if (Input.GetKey("d") || Input.GetKey("a"))
                    {
                        yield return new WaitForSeconds(0.05f);
                        chara.GetComponent<SpriteRenderer>().sprite = wAK[i];
                        yield return new WaitForSeconds(0.05f);
                    }
                    else
                    {
                        i = 10;
                        walkingenabled = false;
                    }
                }
            }
            else if (chara.GetComponent<WeaponChange>().lastwpn == "UZI")
            {
                for (int i = 0; i < w.Length; i++)
                {
                    if (Input.GetKey("d") || Input.GetKey("a"))
                    {
                        yield return new WaitForSeconds(0.05f);
                        chara.GetComponent<SpriteRenderer>().sprite = wUZI[i];
                        yield return new WaitForSeconds(0.05f);
                    }
                    else
                    {
                        i = 10;
                        walkingenabled = false;
                    }
                }
            }
        }

        // AK and RPG get their hold pose whether or not walkingenabled is set; the UZI and unarmed
        // poses wait for walkingenabled to be false.
        if (!Input.GetKey("d") && !Input.GetKey("a") && (chara.GetComponent<WeaponChange>().lastwpn == "AK" || chara.GetComponent<WeaponChange>().lastwpn == "RPG"))
        {
            chara.GetComponent<SpriteRenderer>().sprite = chara.GetComponent<WeaponChange>().HoldAK;
        }
        else if (!Input.GetKey("d") && !Input.GetKey("a") && walkingenabled == false && chara.GetComponent<WeaponChange>().lastwpn == "UZI")
        {
            chara.GetComponent<SpriteRenderer>().sprite = chara.GetComponent<WeaponChange>().holdsprite;
        }
        else if (!Input.GetKey("d") && !Input.GetKey("a") && walkingenabled == false && chara.GetComponent<WeaponChange>().lastwpn == "")
        {
            chara.GetComponent<SpriteRenderer>().sprite = lookright;
        }
        // Clearing the flag here lets Update start another pass on the next frame if a move key is
        // still held.
        walkingenabled = false;
    }

    /// <summary>
    /// Raises the alpha of the death Image and Text together by 0.1 every 0.1 s. From zero this
    /// takes about ten steps, roughly one second, then it waits 1.5 s and loads the "Menu" scene.
    /// </summary>
    IEnumerator untilreset()
    {
        while (youdied.transform.Find("Image").gameObject.GetComponent<CanvasRenderer>().GetAlpha() < 1)
        {
            alpha = alpha + 0.1f;
            youdied.transform.Find("Image").gameObject.GetComponent<CanvasRenderer>().SetAlpha(alpha);
            youdied.transform.Find("Text").gameObject.GetComponent<CanvasRenderer>().SetAlpha(alpha);
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// While walking, plays WK at 0.01 s per frame; standing, shows the three kick sprites for
    /// 0.01, 0.01 and 0.2 s. After clearing kick1 it waits 0.9 s, then resets this object's own
    /// SpriteRenderer to sprite if the player is unarmed and not walking.
    /// </summary>
    IEnumerator Kick()
    {
        if (walkingenabled == true)
        {

            for (int i = 0; i < WK.Length; i++)
            {
                chara.GetComponent<SpriteRenderer>().sprite = WK[i];
                yield return new WaitForSeconds(0.01f);
                // Compares the shown sprite, so the extra 0.2 s hold happens on any frame that
                // uses the same sprite as WK[2].
                if (chara.GetComponent<SpriteRenderer>().sprite == WK[2])
                {
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        else
        {
            chara.GetComponent<SpriteRenderer>().sprite = kickright;
            yield return new WaitForSeconds(0.01f);
            chara.GetComponent<SpriteRenderer>().sprite = kickright2;
            yield return new WaitForSeconds(0.01f);
            chara.GetComponent<SpriteRenderer>().sprite = kickright3;
            yield return new WaitForSeconds(0.2f);
        }
        kick1 = false;
        yield return new WaitForSeconds(0.9f);
        if (GetComponentInChildren<WeaponChange>().holdingwpn == false && walkingenabled == false)
        {
            GetComponent<SpriteRenderer>().sprite = sprite;
        }

    }

    /// <summary>
    /// Refills the held gun's clip from its reserve after a 2 s wait. Only the gun named by lastwpn
    /// is reloaded.
    /// </summary>
    IEnumerator Reload()
    {
        if (isreloading == false)
        {
            isreloading = true;

            //UZI reload
            if (chara.GetComponent<WeaponChange>().lastwpn == "UZI")
            {

                // The sound plays only when there is reserve to draw from.
                if (maxammo[0] > 0)
                {
                    reloadsound.Play();
                }
                // The reserve can't fill the 50-round clip, so all of it moves in: ammo 20 with
                // reserve 10 gives 10+20-50 = -20, leaving ammo 30 and reserve 0.
                if (maxammo[0] + ammo[0] - 50 < 0 && maxammo[0] > 0)
                {
                    yield return new WaitForSeconds(2);
                    ammo[0] = ammo[0] + maxammo[0];
                    maxammo[0] = 0;
                }
                else if (maxammo[0] + ammo[0] - 50 >= 0)
                {
                    yield return new WaitForSeconds(2);
                    maxammo[0] = maxammo[0] + ammo[0];
                    ammo[0] = 50;
                    maxammo[0] = maxammo[0] - 50;
                }
                // The cooldown is counted from after the 2 s wait, so another reload can't start
                // for 1.5 s.
                readyreload = Time.time + 1.5f;
            }

            //AK reload
            if (chara.GetComponent<WeaponChange>().lastwpn == "AK")
            {
                if (maxammo[1] > 0)
                {
                    reloadsound.Play();
                }
                // The AK follows the same arithmetic with a 30-round clip.
                if (maxammo[1] + ammo[1] - 30 < 0 && maxammo[1] > 0)
                {
                    yield return new WaitForSeconds(2);
                    ammo[1] = ammo[1] + maxammo[1];
                    maxammo[1] = 0;
                }
                else if (maxammo[1] + ammo[1] - 30 >= 0)
                {
                    yield return new WaitForSeconds(2);
                    maxammo[1] = maxammo[1] + ammo[1];
                    ammo[1] = 30;
                    maxammo[1] = maxammo[1] - 30;
                }
                readyreload = Time.time + 1.5f;
            }

            //RPG reload
            if (chara.GetComponent<WeaponChange>().lastwpn == "RPG" && ammo[2] < 1)
            {
                Debug.Log("RPG");
                if (maxammo[2] > 0)
                {
                    reloadsound.Play();
                }
                if (maxammo[2] + ammo[2] - 1 < 0 && maxammo[2] > 0)
                {
                    yield return new WaitForSeconds(2);
                    ammo[2] = ammo[2] + maxammo[2];
                    maxammo[2] = 0;
                }
                else if (maxammo[2] + ammo[2] - 1 >= 0)
                {
                    // Filling the clip also spawns the rocket at the barrel, under this object's
                    // "RPG" child and tagged with the weapon name; fire finds it there by name and
                    // launches it.
                    yield return new WaitForSeconds(2);
                    maxammo[2] = maxammo[2] + ammo[2];
                    ammo[2] = 1;
                    maxammo[2] = maxammo[2] - 1;
                    Vector3 sp = Camera.main.WorldToScreenPoint(barrelRPG.transform.position);
                    Vector3 dir = (Input.mousePosition - sp).normalized;
                    bullet1 = GameObject.Instantiate(bulletRPG, barrelRPG.transform.position, barrelRPG.transform.rotation);
                    bullet1.transform.parent = transform.Find("RPG");
                    bullet1.tag = chara.GetComponent<WeaponChange>().lastwpn;
                }
            }
            // Cleared on every path, including when lastwpn matched no weapon.
            isreloading = false;
        }
    }

    /// <summary>
    /// Called each frame the button is held. canshoot lets one shot through, and autof restores it
    /// after a per-weapon delay.
    /// </summary>
    void fire()
    {
        if (canshoot == true)
        {
            if (chara.GetComponent<WeaponChange>().lastwpn == "UZI" && ammo[0] > 0)
            {
                canshoot = false;

                brl = barrel;
                
                // Aims from the barrel's screen position toward the mouse cursor; Atan2 turns that
                // direction into a z rotation for the bullet.
                Vector3 sp = Camera.main.WorldToScreenPoint(brl.transform.position);
                Vector3 dir = (Input.mousePosition - sp).normalized;
                Quaternion rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
                barrel.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled = true;
                ammo[0] = ammo[0] - 1;
                brl.GetComponent<AudioSource>().Play();
                bullet1 = GameObject.Instantiate(bullet, brl.transform.position, rotation);
                bullet1.tag = chara.GetComponent<WeaponChange>().lastwpn;
                // The speed is 1000 × fixedDeltaTime units per second, which is 20 at a 0.02 s
                // fixed step.
                bullet1.GetComponent<Rigidbody2D>().velocity = dir * 1000 * Time.fixedDeltaTime;
                // Bullets are destroyed 2 s after spawning if nothing removes them sooner.
                Destroy(bullet1, 2);
                StartCoroutine(waitforfire());

            }

            // The AK shot matches the UZI shot but uses its own barrel, bullet prefab and slot 1.
            if (chara.GetComponent<WeaponChange>().lastwpn == "AK" && ammo[1] > 0)
            {
                canshoot = false;
                
                brl = barrelAK;
                Vector3 sp = Camera.main.WorldToScreenPoint(brl.transform.position);
                Vector3 dir = (Input.mousePosition - sp).normalized;
                Quaternion rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
                barrelAK.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled = true;
                ammo[1] = ammo[1] - 1;
                brl.GetComponent<AudioSource>().Play();
                bullet1 = GameObject.Instantiate(bulletAK, brl.transform.position, rotation);
                bullet1.tag = chara.GetComponent<WeaponChange>().lastwpn;
                bullet1.GetComponent<Rigidbody2D>().velocity = dir * 1000 * Time.fixedDeltaTime;
                Destroy(bullet1, 2);
                StartCoroutine(waitforfire());


            }


            if (chara.GetComponent<WeaponChange>().lastwpn == "RPG" && ammo[2] > 0)
            {
                canshoot = false;
                
                brl = barrelRPG;
                Vector3 sp = Camera.main.WorldToScreenPoint(brl.transform.position);
                Vector3 dir = (Input.mousePosition - sp).normalized;
                // The RPG shot reuses the rocket that Reload placed under "RPG" instead of
                // spawning one. Switching its body to Dynamic lets physics move it, at 1500 ×
                // fixedDeltaTime (30 at a 0.02 s step).
                bullet1 = transform.Find("RPG").transform.Find("RPGRocket 1(Clone)").gameObject;
                barrelRPG.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled = true;
                ammo[2] = ammo[2] - 1;
                brl.GetComponent<AudioSource>().Play();

                Quaternion rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
                bullet1.transform.rotation = rotation;
                bullet1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                bullet1.GetComponent<Rigidbody2D>().velocity = dir * 1500 * Time.fixedDeltaTime;
                Destroy(bullet1, 2);
                StartCoroutine(waitforfire());

            }
            // autof runs whenever canshoot was true, even when no shot fired for lack of ammo; in
            // that case canshoot was never cleared.
            StartCoroutine(autof());
        }
    }
    /// <summary>
    /// Hides the held weapon's muzzle flash 0.2 s after a shot.
    /// </summary>
    IEnumerator waitforfire()
    {
        yield return new WaitForSeconds(0.2f);
        if (chara.GetComponent<WeaponChange>().lastwpn == "UZI")
        {
            barrel.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (chara.GetComponent<WeaponChange>().lastwpn == "AK")
        {
            barrelAK.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (chara.GetComponent<WeaponChange>().lastwpn == "RPG")
        {
            barrelRPG.transform.parent.Find("Fire").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Sets the fire rate from lastwpn: UZI 0.05 s, AK 0.3 s, RPG 0.1 s between shots.
    /// </summary>
    IEnumerator autof()
    {
        if (chara.GetComponent<WeaponChange>().lastwpn == "UZI")
        {
            yield return new WaitForSeconds(0.05f);
            canshoot = true;
        }

        if (chara.GetComponent<WeaponChange>().lastwpn == "AK")
        {
            yield return new WaitForSeconds(0.3f);
            canshoot = true;

        }

        if (chara.GetComponent<WeaponChange>().lastwpn == "RPG")
        {
            yield return new WaitForSeconds(0.1f);
            canshoot = true;

        }

    }
}

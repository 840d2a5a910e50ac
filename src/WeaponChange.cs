/*
 * Each frame, unless the Movement component on the same object reports a reload, keys 1, 2 and 3
 * pick the UZI, AK or RPG. The pick hides the previous weapon's sprite, shows the new one and
 * swaps the player's body sprite. lastwpn stores the current weapon as a child object name. Later
 * switches find the weapon to hide through transform.Find with that name. The body sprite depends
 * on Movement.walkingenabled, and holdingwpn is set true on every pick but never cleared in this
 * class.
 */
using UnityEngine;

public class WeaponChange : MonoBehaviour
{
    public GameObject UZI, AK, RPG;
    /// <summary>
    /// Once any key is used this holds "UZI", "AK" or "RPG", and each must be the name of a direct
    /// child of this object, because transform.Find(lastwpn) looks it up there to hide it.
    /// </summary>
    public string lastwpn;
    public bool holdingwpn;
    public Sprite holdsprite, HoldAK, WUZI, WAK;

    void Update()
    {
        // While reloading, no key is read, so the weapon and body sprite stay unchanged.
        if (!gameObject.GetComponent<Movement>().isreloading)
        {
            // GetKey is true on every frame the key is held, so the switch repeats each frame with
            // the same end state. The three checks run in order, so holding 1 and 3 together ends
            // on the RPG.
            if (Input.GetKey("1"))
            {
                // Null or empty means nothing has been picked yet, so there is no previous weapon
                // to hide.
                if (lastwpn == null || lastwpn == string.Empty)
                {
                    UZI.GetComponent<SpriteRenderer>().enabled = true;
                    // This first pick always uses holdsprite, while the switch branch below picks
                    // WUZI when walking.
                    gameObject.GetComponent<SpriteRenderer>().sprite = holdsprite;
                    holdingwpn = true;
                    lastwpn = "UZI";
                }
                else
                {
                    gameObject.transform.Find(lastwpn).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    // The rocket is its own child renderer under the RPG, so hiding only the RPG
                    // would leave it visible.
                    if (lastwpn == "RPG" && gameObject.transform.Find(lastwpn).Find("RPGRocket 1(Clone)") != null)
                    {
                        gameObject.transform.Find(lastwpn).Find("RPGRocket 1(Clone)").gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    }
                    UZI.GetComponent<SpriteRenderer>().enabled = true;
                    if (gameObject.GetComponent<Movement>().walkingenabled)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = WUZI;
                    }
                    else
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = holdsprite;
                    }
                    holdingwpn = true;
                    lastwpn = "UZI";
                }
            }
            if (Input.GetKey("2"))
            {
                if (lastwpn == null || lastwpn == string.Empty)
                {
                    AK.GetComponent<SpriteRenderer>().enabled = true;
                    // Walking chooses WAK, otherwise HoldAK.
                    if (gameObject.GetComponent<Movement>().walkingenabled)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = WAK;
                    }
                    else
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = HoldAK;
                    }
                    holdingwpn = true;
                    lastwpn = "AK";
                }
                else
                {
                    gameObject.transform.Find(lastwpn).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    if (lastwpn == "RPG" && gameObject.transform.Find(lastwpn).Find("RPGRocket 1(Clone)") != null)
                    {
                        gameObject.transform.Find(lastwpn).Find("RPGRocket 1(Clone)").gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    }
                    AK.GetComponent<SpriteRenderer>().enabled = true;
                    if (gameObject.GetComponent<Movement>().walkingenabled)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = WAK;
                    }
                    else
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = HoldAK;
                    }
                    holdingwpn = true;
                    lastwpn = "AK";
                }
            }
            if (Input.GetKey("3"))
            {
                if (lastwpn == null || lastwpn == string.Empty)
                {
                    RPG.GetComponent<SpriteRenderer>().enabled = true;
                    if (gameObject.GetComponent<Movement>().walkingenabled)
                    {
                        // The RPG uses the same body sprites as the AK.
                        gameObject.GetComponent<SpriteRenderer>().sprite = WAK;
                    }
                    else
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = HoldAK;
                    }
                    // The rocket child is reshown only if present, since Find returns null when it
                    // is absent.
                    if (RPG.transform.Find("RPGRocket 1(Clone)") != null)
                    {
                        RPG.transform.Find("RPGRocket 1(Clone)").gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    }
                    holdingwpn = true;
                    lastwpn = "RPG";
                }
                else
                {
                    // If the previous weapon was the RPG, it and any rocket are shown again below,
                    // so no rocket hiding is needed here.
                    gameObject.transform.Find(lastwpn).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    RPG.GetComponent<SpriteRenderer>().enabled = true;
                    if (gameObject.GetComponent<Movement>().walkingenabled)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = WAK;
                    }
                    else
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = HoldAK;
                    }
                    if (RPG.transform.Find("RPGRocket 1(Clone)") != null)
                    {
                        RPG.transform.Find("RPGRocket 1(Clone)").gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    }
                    holdingwpn = true;
                    lastwpn = "RPG";
                }
            }
        }
    }
}

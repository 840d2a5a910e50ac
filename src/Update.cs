/*
 * Shows the held gun's ammo as "clip | reserve" in whole numbers while a gun is held, read from
 * Movement on go; otherwise it hides the Text. The weapon name picks the slot: UZI 0, AK 1, RPG 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Update : MonoBehaviour
{
    public GameObject go;
    public Text txt;
    private int current;
    private int currentMAX;

    private void FixedUpdate()
    {
        // Any other name leaves the previous slot in place, and the slot starts at 0.
        if (go.GetComponent<WeaponChange>().lastwpn == "UZI")
        {
            current = 0;
            currentMAX = 0;
        }
        else if (go.GetComponent<WeaponChange>().lastwpn == "AK")
        {
            current = 1;
            currentMAX = 1;
        }
        else if (go.GetComponent<WeaponChange>().lastwpn == "RPG")
        {
            current = 2;
            currentMAX = 2;
        }
        // Enables this object's own Text component but writes the numbers to txt.
        if (go.GetComponent<WeaponChange>().holdingwpn == true)
        {
            gameObject.GetComponent<Text>().enabled = true;
            string weapon = go.GetComponent<Movement>().ammo[current].ToString("0");
            string weaponMAX = go.GetComponent<Movement>().maxammo[current].ToString("0");
            txt.text = weapon + " | " + weaponMAX;
        }
        else
        {
            gameObject.GetComponent<Text>().enabled = false;
        }
    }
}

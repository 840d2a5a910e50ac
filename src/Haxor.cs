/*
 * Sets MainCharacter's Health and every maxammo entry to 9999, finding the player again on each
 * access.
 */
using UnityEngine;

public class Haxor : MonoBehaviour
{
    public void Hax() {
        GameObject.Find("MainCharacter").GetComponent<Movement>().Health = 9999f;
        for(int i = 0;i < GameObject.Find("MainCharacter").GetComponent<Movement>().maxammo.Length; i++)
        GameObject.Find("MainCharacter").GetComponent<Movement>().maxammo[i] = 9999f;
    }
}

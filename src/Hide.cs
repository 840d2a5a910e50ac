/*
 * Hides this sprite once the parent's sprite is hidden; it never shows it again.
 */
using UnityEngine;

public class Hide : MonoBehaviour
{
    void Update()
    {
        if (!this.gameObject.transform.parent.GetComponent<SpriteRenderer>().enabled)
        {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}

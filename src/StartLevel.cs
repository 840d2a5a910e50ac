/*
 * Button handler that asks the Alpha0 component on blackscreen to start the level.
 */
using UnityEngine;

public class StartLevel : MonoBehaviour
{
    public GameObject blackscreen;

    public void nextlevel(){
        blackscreen.GetComponent<Alpha0>().StartLevelFunction();
    }
}

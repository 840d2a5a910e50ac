using UnityEngine;

/// <summary>
/// Tracks the player on x only; height and depth stay fixed.
/// </summary>
public class CameraFollor : MonoBehaviour
{
    private GameObject plr;
    void Start()
    {
        plr = GameObject.Find("MainCharacter");
    }

    // Update is called once per frame
    void Update()
    {
        // z of -10 keeps the camera in front of the 2D scene.
        this.transform.position = new Vector3(plr.transform.position.x, 0.8f, -10);
    }
}

using UnityEngine;

public class Parallaxing : MonoBehaviour
{
    //parrallax object with each layer
    public Transform[] backgrounds;

    //scaling factor for layers
    private float[] parallaxScales;

    public float smoothing = 1f;

    //the transfor of camera
    private Transform cam;

    //the position of camera of the preveous frame
    private Vector3 previousCamPos;



    private void Awake(){
        cam = Camera.main.transform;
    }

	// Use this for initialization
	void Start () {
        
        //the preveous position of camera
        previousCamPos = cam.position;

        //creat space in array
        parallaxScales = new float[backgrounds.Length];

        // The parallax scale equals minus the layer's z, so a layer at z = -5 moves with factor 5;
        // farther layers need a larger negative z.
        for (int i = 0; i < backgrounds.Length; i++){
            //for each background, assign the correct the parallax scale
            parallaxScales[i] = backgrounds[i].position.z * -1;
        }

	}
	
	// Update is called once per frame
	void Update () {
       
            // Assgin each background the scale according to the parallax scaling array
            for (int i = 0; i < backgrounds.Length; i++)
            {
                //parallax is the opposite of camera movement multiply by the scale
                float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
                //set a target x position the background (the current position + paralax)
                float backgroundTargetPosX = backgrounds[i].position.x + parallax;

                //create a target position
                Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);

                //interpolates form the current position, move to the target position
                backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing);
            }
            //preveous camera position to the new one
            previousCamPos = cam.position;
        

	}
}

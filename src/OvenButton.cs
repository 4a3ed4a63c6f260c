/*
 * Works the oven switch: a click lights the door and starts a two-second timer. When it runs out,
 * the door opens and a draggable bowl replaces its static copy.
 */
using UnityEngine;

public class OvenButton : MonoBehaviour {

    public SpriteRenderer ovenDoor;
    public Sprite LightedOvenDoor;
    public Sprite OPenDOor;
    public GameObject staticBowl;
    public GameObject normalBowl;

    bool ovenOn;
    float timer;
    public GameObject cam;
    public GameObject mat;


    // Use this for initialization
    void Start () {

        timer = 2;
    }
	
	// Update is called once per frame
	void Update () {

        if (ovenOn)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                ovenDoor.sprite = OPenDOor;
                // The draggable bowl takes the static bowl as its home point, so it returns there
                // when released.
                normalBowl.GetComponent<OnSpritesCOntroller>().InitialPoint = staticBowl;
                staticBowl.SetActive(false);
                normalBowl.SetActive(true);
                mat.SetActive(true);
                // Only under a Fridge parent does the script enable PanMoveBack, set the camera
                // flags and disable itself; otherwise this block runs again every later frame with
                // the same values.
                if (transform.parent.name.Contains("Fridge"))
                {
                    normalBowl.GetComponent<PanMoveBack>().enabled = true;
                    cam.GetComponent<CameraMove>().taskDown = true;
                    cam.GetComponent<CameraMove>().taskUp = false;
                    GetComponent<OvenButton>().enabled = false;
                }
                
            }
            }

    }

    void OnMouseDown()
    {
        ovenDoor.sprite = LightedOvenDoor;
        ovenOn = true;
    }
}

/*
 * Handles the bowl landing on two targets, chosen by the name of the collider it enters. A
 * collider whose name contains "Oven" shows the static bowl, closes the microwave door sprite and
 * hides this object's grandparent. One whose name contains "mat" attaches that grandparent to the
 * mat, starts the mat animation, flags the camera, swaps the plate sprite, fades seven objects and
 * shows the next tool. Both checks are separate ifs, so a name containing both words runs both
 * branches.
 */
using UnityEngine;

public class Bowl : MonoBehaviour
{
    public GameObject staticBowl,
                      cameraM;
    public Sprite openDoorOven,
                  closeDoorOven,
                  newPlate;
    public SpriteRenderer microWaveDoor;
    public GameObject plate;
    public GameObject nextTool;
    public GameObject Obj1,
                        Obj2,
                        Obj3,
                        Obj4,
                        Obj5,
                        Obj6,
                        Obj7;

    // Start is called before the first frame update
    void Start()
    {
        // The door starts open so that dropping the bowl in the oven can show it closing.
        microWaveDoor.sprite = openDoorOven;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name.Contains("Oven"))
        {
            staticBowl.SetActive(true);
            microWaveDoor.sprite = closeDoorOven;
            // Disabling the oven's box collider keeps a later drop from triggering this branch
            // again.
            col.GetComponent<BoxCollider2D>().enabled = false;
            this.transform.parent.parent.gameObject.SetActive(false);
        }

        if (col.gameObject.name.Contains("mat"))
        {
            // Reparenting the grandparent makes it move with the mat and its animation.
            this.transform.parent.parent.parent = col.gameObject.transform;
            this.transform.parent.parent.GetComponent<OnSpritesCOntroller>().enabled = false;
            col.GetComponent<Animator>().SetBool("right", true);
            cameraM.GetComponent<CameraMove>().taskDown = true;
            plate.SetActive(true);

            // Color is a struct, so each alpha is changed on a copy and assigned back below;
            // changing the copy alone would leave the sprites unchanged.
            Color color1 = Obj1.GetComponent<SpriteRenderer>().color;
            Color color2 = Obj2.GetComponent<SpriteRenderer>().color;
            Color color3 = Obj3.GetComponent<SpriteRenderer>().color;
            Color color4 = Obj4.GetComponent<SpriteRenderer>().color;
            Color color5 = Obj5.GetComponent<SpriteRenderer>().color;
            Color color6 = Obj6.GetComponent<SpriteRenderer>().color;
            Color color7 = Obj7.GetComponent<SpriteRenderer>().color;

            color1.a = 0;
            color2.a = 0;
            color3.a = 0;
            color4.a = 0;
            color5.a = 0;
            color6.a = 0;
            color7.a = 0;

            plate.GetComponent<SpriteRenderer>().sprite = newPlate;

            Obj1.GetComponent<SpriteRenderer>().color = color1;
            Obj2.GetComponent<SpriteRenderer>().color = color2;
            Obj3.GetComponent<SpriteRenderer>().color = color3;
            Obj4.GetComponent<SpriteRenderer>().color = color4;
            Obj5.GetComponent<SpriteRenderer>().color = color5;
            Obj6.GetComponent<SpriteRenderer>().color = color6;
            Obj7.GetComponent<SpriteRenderer>().color = color7;

            nextTool.SetActive(true);
        }
    }
}

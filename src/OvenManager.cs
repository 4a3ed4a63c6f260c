/*
 * Sets the object tagged pizza into the pan. When this object is dragged into FireTrigger, it
 * snaps to the Shove pose and BakeDone swaps each topping and the base for their baked look.
 * BakeDone then moves the pizza out and sets the level-complete flag. Placement runs in Start or,
 * if the pizza appears later, once in Update under the once flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OvenManager : MonoBehaviour {

    public GameObject PanPosition;
    public GameObject Shove;
    public GameObject OvenFront;
    public GameObject shovePointBack;
    public GameObject PizzaPositionBake;

    public Sprite[] cookedVeges;
    public Sprite[] cookedFruits;
    public Sprite[] cookedMeet;

    public GameObject normalPizza;
    public Sprite BackedPizzaBAse;
    public Text ssssss;
    bool once;
    

	// Use this for initialization
	void Start ()
    {
        once = true;
        

        normalPizza = GameObject.FindGameObjectWithTag("pizza");
        if (normalPizza == null)
        {
            // With no pizza found, the text shows null and Start stops, but Update keeps
            // searching.
            ssssss.text = "null";
            return;
        }
        normalPizza.transform.position = PanPosition.transform.position;
        normalPizza.transform.GetChild(0).localScale = new Vector3(.4f, .4f, .4f);
        

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Searched every frame; each frame also zeroes the body's local position to keep it on its
        // parent.
        normalPizza = GameObject.FindGameObjectWithTag("pizza");
        if (normalPizza != null && once)
        {
            normalPizza.transform.position = PanPosition.transform.position;
            normalPizza.transform.GetChild(0).localScale = new Vector3(.4f, .4f, .4f);
            once = false;
        }
        if (normalPizza != null)
        {
            normalPizza.transform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name.Contains("FireTrigger"))
        {
            transform.position = Shove.transform.position;
            transform.rotation = Shove.transform.rotation;
            
            // Switching off the drag controller stops its handlers from moving this object during
            // the bake.
            GetComponent<OnSpritesCOntroller>().enabled = false;
            OvenFront.SetActive(true);
            StartCoroutine(BakeDone());

        }
    }
    IEnumerator BakeDone()
    {


        
        yield return new WaitForSeconds(2);
        GameObject pizzaBody = normalPizza.transform.GetChild(0).gameObject;
        
        // Each topping child hides its own sprite and shows its first child, so every topping
        // needs a SpriteRenderer and at least one child.
        for (int i = 0; i < pizzaBody.transform.childCount; i++ )
        {

            pizzaBody.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
            pizzaBody.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);


        }
        pizzaBody.GetComponent<SpriteRenderer>().sprite = BackedPizzaBAse;



        // Three more seconds, five in all from the trigger, before the pizza moves to
        // PizzaPositionBake.
        yield return new WaitForSeconds(3);
        transform.position = shovePointBack.transform.position;
        transform.rotation = shovePointBack.transform.rotation;
        normalPizza.transform.position = PizzaPositionBake.transform.position;
        GUIController.LevelComplete = true;

    }
}

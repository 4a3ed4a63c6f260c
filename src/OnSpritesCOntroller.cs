/*
 * Makes a tool draggable. A press shows the tool's pointer object and pauses the child's idle
 * animation, and dragging follows the pointer. On release the tool glides back to InitialPoint.
 * Other scripts disable this component to end dragging, so each mouse handler checks
 * isActiveAndEnabled first.
 */
using UnityEngine;

public class OnSpritesCOntroller : MonoBehaviour {

     float x;
     float y;

    public GameObject sadLips;
    public GameObject smileFace;
	public GameObject ToolPoint;
    /// <summary>
    /// Static, so every tool shares it; Start clears it and any press sets it.
    /// </summary>
    public static bool clicked;
    public GameObject InitialPoint;
    public bool moveBack;
    public float distance;
    public bool doneBack;
    public GameObject thumbTool;


    // Use this for initialization
    void Start () {
        clicked = false;
		if(ToolPoint!=null){
		
		ToolPoint.SetActive(false);
		}

        if (thumbTool != null)
        {
            thumbTool.SetActive(true);
           

        }

        // Starting with moveBack true sends the tool to InitialPoint on its first frames.
        moveBack = true;
        doneBack = false;
    }

    void OnEnable()
    {

        // Re-enabling a tool also sends it home rather than leaving it where it was last moved.
        moveBack = true;
        
    }

    // Update is called once per frame
    void Update ()
    {
        
        

        x = Input.mousePosition.x;
        y = Input.mousePosition.y;

         if (moveBack && InitialPoint != null)
        {

            // Moves at 10 world units per second, and within 0.1 units it stops and marks
            // doneBack.
            transform.position = Vector3.MoveTowards(transform.position, InitialPoint.transform.position, Time.deltaTime * 10);
            distance = Vector3.Distance(transform.position, InitialPoint.transform.position);
            if (distance <= .1f)
            {
                moveBack = false;
                doneBack = true;
            }

        }
       
    }

    void OnMouseUp()
    {
        if (GetComponent<OnSpritesCOntroller>().isActiveAndEnabled)
        {

            if (transform.childCount > 0)
            {
                transform.GetChild(0).GetComponent<Animator>().enabled = true;
            }
            moveBack = true;
            if (ToolPoint != null)
            {
                ToolPoint.SetActive(false);
            }
        }

    }

    void OnMouseDown()
    {
        if (thumbTool != null)
        {
            thumbTool.SetActive(false);


        }
        if (GetComponent<OnSpritesCOntroller>().isActiveAndEnabled)
        {
            print("clicked");
            moveBack = false;
            doneBack = false;
            clicked = true;
            if (ToolPoint != null)
            {
                ToolPoint.SetActive(true);
            }
            if (transform.childCount > 0)
            {
                transform.GetChild(0).GetComponent<Animator>().enabled = false;
                // The Animator is stopped mid-animation, so the scale is reset to 1 to avoid
                // freezing on a scaled frame.
                transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
            }

        }

    }

    void OnMouseDrag()
    {
        if (GetComponent<OnSpritesCOntroller>().isActiveAndEnabled)
        {

            // Places the tool 10 units in front of the camera at the pointer position cached by
            // Update.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 10));
        }
    }


}

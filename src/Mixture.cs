/*
 * Snaps this object onto anything whose name contains mixture when it enters the trigger. It moves
 * that object under this object's parent, switches off dragging and sets the level-complete flag.
 */
using UnityEngine;

public class Mixture : MonoBehaviour {

    bool trigger;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnMouseUp()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
       

        if(col.gameObject.name.Contains("mixture"))
        {
            col.gameObject.transform.parent = transform.parent.transform;
            transform.position = col.transform.position;
            this.GetComponent<OnSpritesCOntroller>().enabled = false;
            GUIController.LevelComplete = true;


        }
    }
}

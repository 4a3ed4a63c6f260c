/*
 * Places the pizza carried between scenes, which is found by the "pizza" tag, and assigns that
 * same object to both fields. If its first child's name contains "finis", the pizza goes to
 * ItalianPizzaPoint at scale 4, but only in the "Pizza Eating" scene. Otherwise it goes to
 * GummyPizzaPoint at scale 1.5 with both children's colliders turned off.
 */
using UnityEngine;

public class EatingPizzaManager : MonoBehaviour {

	public GameObject ItalianPizzaPoint;
	public GameObject GummyPizzaPoint;
	public GameObject ItalianPizza;
	public GameObject GummyPizza;

	// Use this for initialization
	void Start () {

		ItalianPizza = GameObject.FindGameObjectWithTag ("pizza");
		GummyPizza = GameObject.FindGameObjectWithTag ("pizza");

		// A missing "pizza" object takes neither branch's work.
		if (GummyPizza != null && (GummyPizza.transform.GetChild (0).name).Contains ("finis")) {
			if (Application.loadedLevelName.Contains ("Pizza Eating")&&ItalianPizza!=null) {
				ItalianPizza.transform.position = ItalianPizzaPoint.transform.position;
				ItalianPizza.transform.localScale = new Vector3 (4f, 4f, 4f);
			}
		} else {
			if(GummyPizza!=null){
				GummyPizza.transform.position = GummyPizzaPoint.transform.position;
				GummyPizza.transform.GetChild (0).transform.position = new Vector3 (0,0,0);
				GummyPizza.transform.GetChild (1).transform.position = new Vector3 (0,0,0);
				GummyPizza.transform.GetChild (1).GetComponent<CircleCollider2D>().enabled=false;
				GummyPizza.transform.GetChild (0).GetComponent<CircleCollider2D>().enabled=false;
				// A sorting order of -1 draws the second child behind sprites that use the default
				// order 0.
				GummyPizza.transform.GetChild (1).GetComponent<SpriteRenderer>().sortingOrder=-1;
			
				// Color is a struct, so the copy is edited and assigned back; alpha 1 makes the
				// second child fully opaque.
				Color tmp = GummyPizza.transform.GetChild (1).GetComponent<SpriteRenderer> ().color;
				tmp.a = 1f;
				GummyPizza.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = tmp;
				GummyPizza.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class Keera : MonoBehaviour {

	public GameObject PlacedKeera;
	public GameObject knifeObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Placing the item on the cutting board shows the placed copy and the knife, and hides this
	/// sprite.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name.Contains("cutting_board")) {
			knifeObject.SetActive(true);
			PlacedKeera.SetActive(true);
			transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
}

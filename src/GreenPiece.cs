/*
 * Drops a copy of smallPiece on each mouse release while this piece overlaps an object whose name
 * contains "mixture", and parents the copy to that object. Copies are named P1, P2 and so on, the
 * first drop shows the next button, and the child sprite hides for 1 second after each drop.
 */
using UnityEngine;
using System.Collections;

public class GreenPiece : MonoBehaviour {

	public GameObject smallPiece;
	public GameObject nextButton;
	public bool triggered;
	GameObject Plate;
	int count ;
	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseUp ()
	{
		if (triggered == true) {
			GameObject temp = Instantiate (smallPiece, transform.position, Quaternion.identity);
			count++;
			StartCoroutine (DisableSprite ());
			temp.name = "P"+count;
			temp.transform.parent = Plate.transform;
			if (count >= 1) {
				nextButton.SetActive (true);
			}
		}
				
	}
	/// <summary>
	/// Plate keeps the last mixture overlapped; leaving it clears only triggered.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		
		if (col.name.Contains ("mixture")) {
			triggered=true;
			Plate = col.gameObject;
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.name.Contains ("mixture")) {
			triggered=false;
			
			
		}
	}
	IEnumerator DisableSprite()
	{
		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1);
		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
		
	}
}

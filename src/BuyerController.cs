/*
 * Walks a customer toward point1 at 5 units per second while buy is true, and back toward point2
 * once buy is cleared, setting Animator bools along the way. Coming within 1 unit of point1 raises
 * showTagBoard. Reaching point2 hides two children, deactivates the object and sets buy back to
 * true, so the customer walks in again when it is reactivated.
 */
using UnityEngine;

public class BuyerController : MonoBehaviour {
	public GameObject point1;
	public GameObject point2;	
	private float distance;
	public bool buy;
	public bool showTagBoard;

	void Start () {
		buy = true;
		showTagBoard = false;
	}

	void Update () {
		if (buy) {
			GetComponent<Animator>().SetBool("back",false);
			transform.position = Vector3.MoveTowards(transform.position,point1.transform.position,Time.deltaTime*5);
			distance = Vector3.Distance(transform.position,point1.transform.position);
			if(distance<=1){
				showTagBoard=true;
				GetComponent<Animator>().SetBool("idle",true);
			}
		} else {
			showTagBoard=false;
			GetComponent<Animator>().SetBool("back",true);
			transform.position = Vector3.MoveTowards(transform.position,point2.transform.position,Time.deltaTime*5);
			distance = Vector3.Distance(transform.position,point2.transform.position);
			if(distance<=1){
				GetComponent<Animator>().SetBool("idle",true);
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(false);
				gameObject.SetActive(false);
				buy = true;
			}
		}

	}
}

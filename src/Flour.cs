/*
 * Pours an ingredient when this object touches something named "Plate": the pack appears, the
 * sprite hides, and after 2 seconds flourOnPlate's alpha rises by 0.01 per frame. Starting from 0,
 * that takes about 100 frames. At full alpha the pack hides, NextTool is shown if it is set, and
 * either the grandparent or this object is deactivated. A grandparent named "Paste" also points
 * the camera's CameraMove at pan and restarts its upward move.
 */
using UnityEngine;
using System.Collections;

public class Flour : MonoBehaviour {

	public GameObject flourPack;
	public GameObject flourOnPlate;
	bool triggered;
	public GameObject NextTool;
	public GameObject cam;
	public GameObject pan;

	// Use this for initialization
	void Start () {
		triggered = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (triggered == true) {
			Color tmp = flourOnPlate.transform.GetComponent<SpriteRenderer> ().color;
			tmp.a += 0.01f;
			flourOnPlate.GetComponent<SpriteRenderer>().color = tmp;

			if(flourOnPlate.transform.GetComponent<SpriteRenderer>().color.a >=1){
				flourPack.SetActive(false);

				if(gameObject.name.Contains("ObjectTrigger")){

					if(NextTool!=null){
					NextTool.SetActive(true);
					}
					transform.parent.parent.gameObject.SetActive(false);
					if( transform.parent.parent.gameObject.name.Contains("Paste")){

						cam.GetComponent<CameraMove>().bowl = pan;
						cam.GetComponent<CameraMove>().taskUp = true;
						cam.GetComponent<CameraMove>().taskDown = false;
					}
				}
				else {
					if(NextTool!=null){
						NextTool.SetActive(true);
					}
					gameObject.SetActive(false);
				}
			}

		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name.Contains ("Plate")) {
			flourPack.SetActive(true);
			StartCoroutine(delay());
			if(GetComponent<SpriteRenderer>()!=null){
			GetComponent<SpriteRenderer>().enabled=false;
			}else{
				transform.parent.GetComponent<SpriteRenderer>().enabled=false;
			}
		}
	}
	IEnumerator delay(){
		yield return new WaitForSeconds(2);
		triggered = true;
	}
}

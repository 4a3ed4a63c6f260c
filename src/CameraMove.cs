/*
 * Slides the camera toward Point2 at 2 units per second while taskUp is set. Within 0.1 units it
 * swaps plate for bowl, enables the bowl's OnSpritesCOntroller and clears taskUp, so the swap runs
 * once. Flour can set bowl and taskUp again to repeat the move with another object.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	public Transform point1;
	public Transform Point2;
	public Transform point3;
	public GameObject plate;
	public GameObject bowl;
	public bool taskUp;
	public bool taskDown;

	// Use this for initialization
	void Start () {
		taskUp = true;
		taskDown = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (taskUp == true) {
			if (Vector3.Distance (transform.position, Point2.transform.position) > 0.1f) {
				transform.position = Vector3.MoveTowards (transform.position, Point2.position, Time.deltaTime * 2);
			} else {
				plate.SetActive(false);
				bowl.SetActive(true);
				bowl.GetComponent<OnSpritesCOntroller>().enabled = true;
				taskUp = false;
			}
		}
		if (taskDown == true) {
			if (Vector3.Distance (transform.position, point1.transform.position) > 0.1f) {
				transform.position = Vector3.MoveTowards (transform.position, point1.position, Time.deltaTime * 2);
			}
		}
	}
}

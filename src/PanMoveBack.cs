/*
 * Each frame, slides this object toward obj1 at five units per second; within 0.1 units, it hides
 * itself and shows panSeedhaWala and nextToolCircleCutting instead.
 */
using UnityEngine;

public class PanMoveBack : MonoBehaviour {

	public GameObject obj1;
	public GameObject obj2;
	public GameObject panSeedhaWala;
	public GameObject nextToolCircleCutting;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Vector3.Distance (transform.position, obj1.transform.position) > 0.1f) {
						transform.position = Vector3.MoveTowards (transform.position, obj1.transform.position, Time.deltaTime * 5f);
				} 
		else {
			panSeedhaWala.SetActive(true);
			// Deactivating this object stops further Update calls, so the swap happens once; the
			// next line still runs this frame.
			this.gameObject.SetActive(false);
			nextToolCircleCutting.SetActive(true);
				}
	
	}
}

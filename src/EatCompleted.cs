using UnityEngine;

public class EatCompleted : MonoBehaviour {

	// Use this for initialization
	private bool once;
	void Start () {
		once = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Level completes once more than 30 children are attached, and only once per instance.
		if (transform.childCount > 30 && once) {
			GUIController.LevelComplete = true;
			once = false;
		}
	}
}

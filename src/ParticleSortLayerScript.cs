using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Matches any scene whose name contains "Oven", anywhere in it.
		if (Application.loadedLevelName.Contains("Oven")) {
						gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "Default";
				} else {
			// Every other scene draws particles on the "particle" sorting layer.
			gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "particle";
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

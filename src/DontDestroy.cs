/*
 * Keeps only the first instance alive across scene loads by using a static flag, and outside
 * scenes whose name contains "Oven" it first moves to a fixed spot.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	private static bool spawned = false;
	
	void Start()
	{
		if (!(Application.loadedLevelName.Contains ("Oven"))) {
			transform.position = new Vector3(21.5f,-0.415f,0f);
		}

		if (!spawned) {
			spawned = true;
			DontDestroyOnLoad(this.gameObject);
		} else {
			DestroyImmediate(this.gameObject);
		}
	}
	void Awake()
	{

	}
	void Update()
	{
		
	}
}

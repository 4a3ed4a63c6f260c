using UnityEngine;

/// <summary>
/// The static flags are shared by all Knife instances; each knife clears them when it starts, and
/// touching an item clears the other item's flag and, for a new item, the cut stage.
/// </summary>
public class Knife : MonoBehaviour {

	public static bool Triggered;
	public Sprite[] CutPiecesGreen;
	public Sprite[] CutPiecesPurple;
	public static bool green;
	public static bool purple;
	int index ;
	public static GameObject colObject;
	// Use this for initialization
	void Start () {
		Triggered = green = purple = false;
		colObject = null;
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D col)
		{
		if (col.gameObject.name.Contains("GreenKeeraCutting"))
				{
			green=true;
			purple=false;
						Triggered = true;
						if (colObject != col.gameObject) index = 0;
						colObject = col.gameObject;
				}
				if (col.gameObject.name.Contains ("PurpleKeeraCutting")) {
						purple = true;
						green = false;
						Triggered = true;
						if (colObject != col.gameObject) index = 0;
						colObject = col.gameObject;
				}
		}
	void OnMouseDown()
	{
		if (Triggered) {
						if (green) {
								// Each click shows the next cut stage. After the last green stage
								// the "Gummy1" scene loads.
								index++;
								if (index < CutPiecesGreen.Length) {
										print (colObject);
										colObject.GetComponent<SpriteRenderer> ().sprite = CutPiecesGreen [index];
								} else {
										Application.LoadLevel ("Gummy1");
								}
						}
			if (purple) {
				index++;
				if(index <CutPiecesPurple.Length){
							colObject.GetComponent<SpriteRenderer> ().sprite = CutPiecesPurple [index];
						}
					}
				}

		}
}

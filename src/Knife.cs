using UnityEngine;

/// <summary>
/// The static flags are shared by all Knife instances and are never cleared, so both g and p can
/// end up true.
/// </summary>
public class Knife : MonoBehaviour {

	public static bool Triggered;
	public Sprite[] CutPiecesGreen;
	public Sprite[] CutPiecesPurple;
	public static bool g ;
	public static bool p ;
	int index ;
	public static GameObject colObject;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D col)
		{
		if (col.gameObject.name.Contains("GreenKeeraCutting"))
				{
			g=true;
						Triggered = true;
						colObject = col.gameObject;
				}
				if (col.gameObject.name.Contains ("PurpleKeeraCutting")) {
						p = true;
						Triggered = true;
						colObject = col.gameObject;
				}
		}
	void OnMouseDown()
	{
		if (Triggered) {
						if (g) {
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
			// When both flags are set, one click advances index twice.
			if (p) {
				index++;
				if(index <CutPiecesPurple.Length){
							colObject.GetComponent<SpriteRenderer> ().sprite = CutPiecesPurple [index];
						}
					}
				}

		}
}

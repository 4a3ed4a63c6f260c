/*
 * Lets buttons dress a box by swapping the sprites on three renderers: the box body, its bow and
 * its stickers. Each selection method maps a one-based option number n to sprite n-1 of its own
 * array. A few options apply only when a stored PlayerPrefs flag for that option equals 1. Start
 * removes the AdMob banner named "defaultBanner" when the scene opens.
 */
using UnityEngine;

public class BoxPacking : MonoBehaviour {

	public SpriteRenderer box;
	public SpriteRenderer Bow;
	public SpriteRenderer Stickers;
	/// <summary>
	/// The selection methods index these arrays from 0 to 19, so each array needs 20 sprites for
	/// every option from 1 to 20 to work.
	/// </summary>
	public Sprite[] stickersArray;
	public Sprite[] bowArray;
	public Sprite[] boxArray;

	void Start () {
		admob.Admob.Instance ().removeBanner ("defaultBanner");
	}
	
	void Update () {
	}
	/// <summary>
	/// Option n shows bowArray[n-1]. For example, n = 6 shows bowArray[5] only if PlayerPrefs "B2"
	/// is 1. GetInt returns 0 for a key that was never set, so a locked option keeps the current
	/// bow, and any n outside 1 to 20 matches no case and changes nothing.
	/// </summary>
	public void BowSelection(int n)
	{
		switch(n)
		{
		case 1:
			Bow.sprite = bowArray [0];
			break;
		case 2:
			Bow.sprite = bowArray [1];
			break;
		case 3:
			// Options 3, 6, 10, 14 and 18 are gated, in order, by the keys B1 to B5.
			if(PlayerPrefs.GetInt("B1")==1)
			Bow.sprite = bowArray [2];
			break;
		case 4:
			Bow.sprite = bowArray [3];
			break;
		case 5:
			Bow.sprite = bowArray [4];
			break;
		case 6:
			if(PlayerPrefs.GetInt("B2")==1)
			Bow.sprite = bowArray [5];
			break;
		case 7:
			Bow.sprite = bowArray [6];
			break;
		case 8:
			Bow.sprite = bowArray [7];
			break;
		case 9:
			Bow.sprite = bowArray [8];
			break;
		case 10:
			if(PlayerPrefs.GetInt("B3")==1)
			Bow.sprite = bowArray [9];
			break;

		case 11:
			Bow.sprite = bowArray [10];
			break;
		case 12:
			Bow.sprite = bowArray [11];
			break;
		case 13:
			Bow.sprite = bowArray [12];
			break;
		case 14:
			if(PlayerPrefs.GetInt("B4")==1)
			Bow.sprite = bowArray [13];
			break;
		case 15:
			Bow.sprite = bowArray [14];
			break;
		case 16:
			Bow.sprite = bowArray [15];
			break;
		case 17:
			Bow.sprite = bowArray [16];
			break;
		case 18:
			if(PlayerPrefs.GetInt("B5")==1)
			Bow.sprite = bowArray [17];
			break;

		case 19:
			Bow.sprite = bowArray [18];
			break;
		case 20:
			Bow.sprite = bowArray [19];
			break;
		}
	}
	
	/// <summary>
	/// Uses the same mapping for the box colour: n shows boxArray[n-1], and options 3, 8, 12, 17
	/// and 20 need C1 to C5 to be 1.
	/// </summary>
	public void ColorSelection(int n)
	{
		switch(n)
		{
		case 1:
			box.sprite = boxArray[0];
			break;
		case 2:
			box.sprite = boxArray[1];
			break;
		case 3:
			if(PlayerPrefs.GetInt("C1")==1)
			box.sprite = boxArray[2];
			break;
		case 4:
			box.sprite = boxArray[3];
			break;
		case 5:
			box.sprite = boxArray[4];
			break;
		case 6:
			box.sprite = boxArray[5];
			break;
		case 7:
			box.sprite = boxArray[6];
			break;
		case 8:
			if(PlayerPrefs.GetInt("C2")==1)
			box.sprite = boxArray[7];
			break;
		case 9:
			box.sprite = boxArray[8];
			break;
		case 10:
			box.sprite = boxArray[9];
			break;
		case 11:
			box.sprite = boxArray[10];
			break;
		case 12:
			if(PlayerPrefs.GetInt("C3")==1)
			box.sprite = boxArray[11];
			break;

		case 13:
			box.sprite = boxArray[12];
			break;
		case 14:
			box.sprite = boxArray[13];
			break;
		case 15:
			box.sprite = boxArray[14];
			break;
		case 16:
			box.sprite = boxArray[15];
			break;
		case 17:
			if(PlayerPrefs.GetInt("C4")==1)
			box.sprite = boxArray[16];
			break;
		case 18:
			box.sprite = boxArray[17];
			break;
		case 19:
			box.sprite = boxArray[18];
			break;
		case 20:
			if(PlayerPrefs.GetInt("C5")==1)
			box.sprite = boxArray[19];
			break;
		}
	}
	
	/// <summary>
	/// Uses the same pattern for stickers: options 3, 6, 10, 15 and 18 need S1 to S5 to be 1 before
	/// they replace the current sticker.
	/// </summary>
	public void StickerSelection(int n)
	{
		switch(n)
		{
		case 1:
			Stickers.sprite = stickersArray[0];
			break;
		case 2:
			Stickers.sprite = stickersArray[1];
			break;
		case 3:
			if(PlayerPrefs.GetInt("S1")==1)
			Stickers.sprite = stickersArray[2];
			break;
		case 4:
			Stickers.sprite = stickersArray[3];
			break;
		case 5:
			Stickers.sprite = stickersArray[4];
			break;
		case 6:
			if(PlayerPrefs.GetInt("S2")==1)
			Stickers.sprite = stickersArray[5];
			break;
		case 7:
			Stickers.sprite = stickersArray[6];
			break;
		case 8:
			Stickers.sprite = stickersArray[7];
			break;
		case 9:
			Stickers.sprite = stickersArray[8];
			break;
		case 10:
			if(PlayerPrefs.GetInt("S3")==1)
			Stickers.sprite = stickersArray[9];
			break;
		

		case 11:
			Stickers.sprite = stickersArray[10];
			break;
		case 12:
			Stickers.sprite = stickersArray[11];
			break;
		case 13:
			Stickers.sprite = stickersArray[12];
			break;
		case 14:
			Stickers.sprite = stickersArray[13];
			break;
		case 15:
			if(PlayerPrefs.GetInt("S4")==1)
			Stickers.sprite = stickersArray[14];
			break;
		case 16:
			Stickers.sprite = stickersArray[15];
			break;
		case 17:
			Stickers.sprite = stickersArray[16];
			break;
		case 18:
			if(PlayerPrefs.GetInt("S5")==1)
			Stickers.sprite = stickersArray[17];
			break;
		case 19:
			Stickers.sprite = stickersArray[18];
			break;
		case 20:
			Stickers.sprite = stickersArray[19];
			break;
		}
	}

}

/*
 * Fills a new 128 by 128 texture with white where x AND y is nonzero and gray elsewhere, then
 * uploads it with Apply.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour {
	void Start ()
	{
		Texture2D tex = new Texture2D(128,128);
		GetComponent<Renderer>().material.mainTexture = tex;
		for(int y = 0; y<tex.height; y++)
		{
			for(int x=0; x<tex.width; x++)
			{
				Color color = ((x&y)!=0?Color.white: Color.gray);
				tex.SetPixel(x,y,color);
			}
		}
		tex.Apply ();
	}
}

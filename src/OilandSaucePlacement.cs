/*
 * Fades in an oil sprite while this object overlaps anything whose name contains Pan, then
 * activates the next tool and hides its own parent.
 */
using UnityEngine;

public class OilandSaucePlacement : MonoBehaviour {

    public GameObject HandAnimation;
    public SpriteRenderer oil;
    public GameObject NextTool;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

   

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.name.Contains("Pan"))
        {

            Color clr = oil.color;
            // Alpha rises by 0.01 per physics step of overlap, so from 0 it takes about 100 steps,
            // 2 seconds at a 0.02 s fixed timestep, to reach 1.
            clr.a += 0.01f;
            oil.color = clr;
            print(oil.color.a);
            if (oil.color.a >= 1)
            {
                if (NextTool != null)
                {
                    NextTool.SetActive(true);
                }
                transform.parent.gameObject.SetActive(false);


            }
        }
        
    }
}

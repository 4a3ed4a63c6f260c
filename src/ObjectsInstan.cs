/*
 * Places ingredient pieces. The three selection methods take a 1-based button number and copy a
 * sprite pair from matching arrays onto the veg template and its first child. A click on this
 * object then spawns a copy of that template under it. Instantiate copies the template's current
 * sprites, so each later spawn uses the last item chosen while placed pieces keep theirs. Some
 * items are gated by PlayerPrefs flags, and a locked choice leaves the template unchanged.
 */
using UnityEngine;

public class ObjectsInstan : MonoBehaviour
{

    /// <summary>
    /// Template cloned on each click; the selection methods overwrite its sprites, and it needs at
    /// least one child with a SpriteRenderer.
    /// </summary>
    public GameObject veg;
    /// <summary>
    /// Main sprites indexed by button number minus one; fruits needs at least 10 entries, veges and
    /// meat at least 20.
    /// </summary>
    public Sprite[] fruits;
    public Sprite[] veges;
    public Sprite[] meat;

    /// <summary>
    /// Sprites for the template's first child, paired index for index with the main arrays, so each
    /// B array needs the same length as its partner.
    /// </summary>
    public Sprite[] fruitsB;
    public Sprite[] vegesB;
    public Sprite[] meatB;
    

    /// <summary>
    /// Category tag set to fru, meat or veg by the last selection call.
    /// </summary>
    string SelectedItem;
    
    int FNum;
    int VNum;
    int MNum;

    /// <summary>
    /// Its AudioSource plays on every selection call, including locked or out-of-range choices.
    /// </summary>
    public GameObject soundManager;

    // Use this for initialization
    void Start()
    {
       
    }
    // Update is called once per frame
    void Update()
    {
        
    }





    void OnMouseDown()
    {
        
        // Converts the pointer to world space and casts a 2D ray upward from there; a hit on any
        // collider counts, not only on this object's.
        Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(MousePos, Vector2.up);

        if (hit)
        {
            // Only scenes whose name contains Eating play this object's own sound on a click.
            if (Application.loadedLevelName.Contains("Eating"))
            {
                GetComponent<AudioSource>().Play();
                
            }

            // The clone takes the template's current sprites and becomes a child of this object,
            // so moving or hiding this object carries the placed pieces with it.
            GameObject obj = Instantiate(veg, hit.point, Quaternion.identity);
            obj.transform.parent = transform;
        }
    }

    /// <summary>
    /// Fruit buttons 1 to 10 map to fruits[n-1] and fruitsB[n-1]; any other n matches no case and
    /// changes nothing but the sound and the category tag.
    /// </summary>
    public void OnFruitSelec(int n)
    {
        soundManager.GetComponent<AudioSource>().Play();
        SelectedItem = "fru";
        switch (n)
        {
            case 1:
              veg.GetComponent<SpriteRenderer>().sprite = fruits[0];
             // The child sprite is set alongside the main one so the pair always comes from the
             // same index.
             veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[0];
                break;
            case 2:

                // PlayerPrefs.GetInt returns 0 for a missing key, so fruit 2 stays locked until F1
                // has been stored as 1; while locked, the template keeps whatever was chosen
                // before.
                if (PlayerPrefs.GetInt("F1") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = fruits[1];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[1];
                }
                break;
            case 3:
            veg.GetComponent<SpriteRenderer>().sprite = fruits[2];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[2];
                break;
            case 4:
            veg.GetComponent<SpriteRenderer>().sprite = fruits[3];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[3];
            break;
            case 5:
            veg.GetComponent<SpriteRenderer>().sprite = fruits[4];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[4];
            break;
            case 6:
                // Fruit 6 unlocks with F2, fruit 7 with F3, fruit 9 with F4 and fruit 10 with F5;
                // buttons 1, 3, 4, 5 and 8 are always open.
                if (PlayerPrefs.GetInt("F2") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = fruits[5];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[5];
            }
            break;
            case 7:
                if (PlayerPrefs.GetInt("F3") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = fruits[6];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[6];
            }
            break;
            case 8:
            veg.GetComponent<SpriteRenderer>().sprite = fruits[7];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[7];
                break;
            case 9 :
                if (PlayerPrefs.GetInt("F4") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = fruits[8];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[8];
            }
            break;
            case 10:
                if (PlayerPrefs.GetInt("F5") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = fruits[9];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = fruitsB[9];
            }
            break;
        }

    }

    /// <summary>
    /// Meat buttons 1 to 20 map to meat[n-1] and meatB[n-1]; only 3, 6 and 8 are gated, by M1, M2
    /// and M3 in that order.
    /// </summary>
    public void OnMeatSelec(int n)
    {
        soundManager.GetComponent<AudioSource>().Play();
        SelectedItem = "meat";
        switch (n)
        {
            case 1:
                veg.GetComponent<SpriteRenderer>().sprite = meat[0];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[0];

                break;
            case 2:
                veg.GetComponent<SpriteRenderer>().sprite = meat[1];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[1];
                break;
            case 3:
                // Example: OnMeatSelec(3) with M1 equal to 1 shows meat[2]; with M1 unset GetInt
                // yields 0, the test fails and the previous meat stays on the template.
                if (PlayerPrefs.GetInt("M1") == 1)
                {

                    veg.GetComponent<SpriteRenderer>().sprite = meat[2];
                    veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[2];
                }
                break;
            case 4:
                veg.GetComponent<SpriteRenderer>().sprite = meat[3];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[3];
                break;
            case 5:
                veg.GetComponent<SpriteRenderer>().sprite = meat[4];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[4];
                break;
            case 6:
                // A locked choice still sets SelectedItem to meat and plays the sound, since both
                // happen before the switch.
                if (PlayerPrefs.GetInt("M2") == 1)
                {
                    veg.GetComponent<SpriteRenderer>().sprite = meat[5];
                    veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[5];
                }
                break;
            case 7:
                veg.GetComponent<SpriteRenderer>().sprite = meat[6];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[6];
                break;
            case 8:
                if (PlayerPrefs.GetInt("M3") == 1)
                {
                    veg.GetComponent<SpriteRenderer>().sprite = meat[7];
                    veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[7];
                }
                break;
            // From button 9 onward every meat item is open, so meat and meatB must reach index 19
            // or button 20 throws IndexOutOfRangeException.
            case 9:
                veg.GetComponent<SpriteRenderer>().sprite = meat[8];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[8];
                break;
            case 10:
                veg.GetComponent<SpriteRenderer>().sprite = meat[9];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[9];
                break;
            case 11:
                veg.GetComponent<SpriteRenderer>().sprite = meat[10];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[10];
                break;
            case 12:
                veg.GetComponent<SpriteRenderer>().sprite = meat[11];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[11];
                break;
            case 13:
                veg.GetComponent<SpriteRenderer>().sprite = meat[12];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[12];
                break;
            case 14:
                veg.GetComponent<SpriteRenderer>().sprite = meat[13];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[13];
                break;
            case 15:
                veg.GetComponent<SpriteRenderer>().sprite = meat[14];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[14];
                break;
            case 16:
                veg.GetComponent<SpriteRenderer>().sprite = meat[15];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[15];
                break;
            case 17:
                veg.GetComponent<SpriteRenderer>().sprite = meat[16];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[16];
                break;
            case 18:
                veg.GetComponent<SpriteRenderer>().sprite = meat[17];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[17];
                break;
            case 19:
                veg.GetComponent<SpriteRenderer>().sprite = meat[18];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[18];
                break;
            case 20:
                veg.GetComponent<SpriteRenderer>().sprite = meat[19];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = meatB[19];
                break;




        }


    }


    /// <summary>
    /// Vegetable buttons 1 to 20 use veges[n-1] and vegesB[n-1]; buttons 2, 6, 7, 9 and 10 are
    /// gated by V1 to V5 in that order, the rest are open.
    /// </summary>
    public void OnVegeSelec(int n)
    {
        soundManager.GetComponent<AudioSource>().Play();
        SelectedItem = "veg";
        switch (n)
        {
            case 1:
                veg.GetComponent<SpriteRenderer>().sprite = veges[0];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[0];
                break;
            case 2:    
                // Only the exact value 1 unlocks; a stored 0, a stored 2 or a missing key all
                // leave the template as it was.
                if (PlayerPrefs.GetInt("V1") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = veges[1];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[1];
                }
                break;
            case 3:
            veg.GetComponent<SpriteRenderer>().sprite = veges[2];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[2];
                break;
            case 4:
            veg.GetComponent<SpriteRenderer>().sprite = veges[3];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[3];
            break;
            case 5:
            veg.GetComponent<SpriteRenderer>().sprite = veges[4];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[4];
            break;
            case 6:
                if (PlayerPrefs.GetInt("V2") == 1)
                {
            veg.GetComponent<SpriteRenderer>().sprite = veges[5];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[5];
                }
            break;
            case 7:
                if (PlayerPrefs.GetInt("V3") == 1)
                {
                    veg.GetComponent<SpriteRenderer>().sprite = veges[6];
                    veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[6];
                }
                break;
            case 8:
            veg.GetComponent<SpriteRenderer>().sprite = veges[7];
            veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[7];
                break;
            case 9:
                // Example: OnVegeSelec(9) needs V4 equal to 1 and then shows veges[8] with
                // vegesB[8].
                if (PlayerPrefs.GetInt("V4") == 1)
                {
                    veg.GetComponent<SpriteRenderer>().sprite = veges[8];
                    veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[8];
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("V5") == 1)
                {
                    veg.GetComponent<SpriteRenderer>().sprite = veges[9];
                    veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[9];
                }
                break;
            // Buttons 11 to 20 are ungated and cover indices 10 to 19.
            case 11:
                veg.GetComponent<SpriteRenderer>().sprite = veges[10];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[10];
                break;
            case 12:
                veg.GetComponent<SpriteRenderer>().sprite = veges[11];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[11];
                break;
            case 13:
                veg.GetComponent<SpriteRenderer>().sprite = veges[12];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[12];
                break;
            case 14:
                veg.GetComponent<SpriteRenderer>().sprite = veges[13];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[13];
                break;
            case 15:
                veg.GetComponent<SpriteRenderer>().sprite = veges[14];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[14];
                break;
            case 16:
                veg.GetComponent<SpriteRenderer>().sprite = veges[15];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[15];
                break;
            case 17:
                veg.GetComponent<SpriteRenderer>().sprite = veges[16];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[16];
                break;
            case 18:
                veg.GetComponent<SpriteRenderer>().sprite = veges[17];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[17];
                break;
            case 19:
                veg.GetComponent<SpriteRenderer>().sprite = veges[18];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[18];
                break;
            // The highest case, so veges and vegesB need at least 20 entries.
            case 20:
                veg.GetComponent<SpriteRenderer>().sprite = veges[19];
                veg.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = vegesB[19];
                break;

        }



    }
}

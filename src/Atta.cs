using UnityEngine;

public class Atta : MonoBehaviour
{
    public GameObject AttaOnPan;
    public GameObject NextTool;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // The match is a substring and case-sensitive, so "PanLid" also counts but "pan" does not.
        if (col.gameObject.name.Contains("Pan"))
        {
            AttaOnPan.SetActive(true);
            NextTool.SetActive(true);
            // An inactive object gets no more trigger callbacks, so this swap happens only once.
            this.gameObject.SetActive(false);
            this.GetComponent<OnSpritesCOntroller>().enabled = false;
        }
    }
}

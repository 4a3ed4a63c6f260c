/*
 * Runs the level-select screen. Each selection button hides one door object. A coroutine then
 * switches on a fixed sequence of effect objects over about 2.25 seconds. It stores a scene name
 * in the static Loading.leveltoload and loads the Loading scene, which reads that name and opens
 * the chosen level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public GameObject gummypizzaDOor;
	public GameObject ItalianPizzaDOor;
    public GameObject[] italianPizzaDoor;
    public GameObject[] gummypizzaDoor;

    // Use this for initialization
    void Start () {
        // Shows a top-centre banner registered as defaultBanner; Loading.Start removes it by that
        // name before one of its interstitials.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hides gummypizzaDOor and runs the italianPizzaDoor sequence, which stores Gummy as the level
    /// to load.
    /// </summary>
    public void OnGummySelection()
    {
        gummypizzaDOor.SetActive(false);
        StartCoroutine(OpenDoorParticleEffectsItalian());
    }

    /// <summary>
    /// Hides ItalianPizzaDOor and runs the gummypizzaDoor sequence, which stores Gummy Itallian
    /// Pizza as the level to load.
    /// </summary>
    public void OnItalianSelection()
    {
        ItalianPizzaDOor.SetActive(false);
        StartCoroutine(OpenDoorParticleEffectsgummypizzaDoor());
    }

    /// <summary>
    /// Timeline from the start: element 0 at once, 1 and 2 at 0.5 s, 3 at 1 s, 4 at 2 s, 5 and 6 at
    /// 2.25 s, then the scene change, so the array needs at least seven entries.
    /// </summary>
    IEnumerator OpenDoorParticleEffectsgummypizzaDoor()
    {
        gummypizzaDoor[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        gummypizzaDoor[1].SetActive(true);
        gummypizzaDoor[2].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        gummypizzaDoor[3].SetActive(true);
        yield return new WaitForSeconds(1);
        gummypizzaDoor[4].SetActive(true);
        yield return new WaitForSeconds(0.25f);
        gummypizzaDoor[5].SetActive(true);
        gummypizzaDoor[6].SetActive(true);

        Loading.leveltoload = "Gummy Itallian Pizza";
        SceneManager.LoadScene("Loading");
    }

    IEnumerator OpenDoorParticleEffectsItalian()
    {
        italianPizzaDoor[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        italianPizzaDoor[1].SetActive(true);
        italianPizzaDoor[2].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        italianPizzaDoor[3].SetActive(true);
        yield return new WaitForSeconds(1);
        italianPizzaDoor[4].SetActive(true);
        yield return new WaitForSeconds(0.25f);
        italianPizzaDoor[5].SetActive(true);
        italianPizzaDoor[6].SetActive(true);

        Loading.leveltoload = "Gummy";
        SceneManager.LoadScene("Loading");
    }
}

/*
 * Shows a loading screen with an interstitial ad, then opens the level named by the static
 * leveltoload, which the previous scene set, once a six-second timer runs out while a bar fills.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public static string leveltoload = string.Empty;
    bool callCoroutine;
    public GameObject rewardPanel;
    bool loading;
    public Image fillbar;
    public Text percentage;
    float timer = 6f;

	// Use this for initialization
	void Start ()
    {
        loading = true;
        // Restores volume and time scale, so the timer and audio run even if the previous scene
        // muted or paused them.
        AudioListener.volume = 1;
        Time.timeScale = 1;
        if (leveltoload != null)
        {
        }
        else {
            loading = true;
        }
        // Shows the first interstitial that is ready, in this order, and falls back to the
        // StartApp wrapper's ad when neither of the first two is.
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            admob.Admob.Instance().removeBanner("defaultBanner");
            AppLovin.ShowInterstitial();
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }


    }
	
	// Update is called once per frame
	void Update () {

        if (loading)
        {
            if (timer >= 0)
            {
                timer -= Time.deltaTime;
                // The bar fills by a third per second, so it reads 100 % after about 3 s and then
                // holds until the 6 s timer expires.
                fillbar.fillAmount += Time.deltaTime / 3;
                percentage.text = (fillbar.fillAmount * 100).ToString("F0") + " %";
            }
            if (timer <= 0)
            {
                Application.LoadLevel(leveltoload);
            }
        }

    }


   

}

/*
 * Start initialises each ad SDK and preloads their interstitials, so the Loading scene's readiness
 * checks can succeed later. The public handlers, wired to menu buttons, load scenes by name or
 * open external pages.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuManager : MonoBehaviour {

    

	// Use this for initialization
	void Start ()
    {

        admob.Admob.Instance().removeNativeBanner("panel");
       // Each SDK is initialised before the load or fetch call made on it below.
       admob.Admob.Instance().initAdmob("ADMOB_BANNER_AD_UNIT_ID", "ADMOB_INTERSTITIAL_AD_UNIT_ID");
       admob.Admob.Instance().loadInterstitial();
        UnityEngine.Advertisements.Advertisement.Initialize("UNITY_ADS_GAME_ID");

        Heyzap.HeyzapAds.Start("HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        
        Heyzap.HZInterstitialAd.Fetch();
        StartApp.StartAppWrapper.init();

        StartApp.StartAppWrapper.loadAd();
        AppLovin.SetSdkKey("APPLOVIN_SDK_KEY");

        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        StartApp.StartAppWrapper.showSplash();


    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// OnPlay opens the Levels scene and OnShop the Shop scene by name, so both scenes must be in
    /// the build settings.
    /// </summary>
    public void OnPlay()
    {

        Application.LoadLevel("Levels");

    }
    public void OnRateUs() {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.yummy.pizza.making.recipe.master");

    }
    public void OnMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789");
    }
	public void OnPP(){
        Application.OpenURL("https://privacy.example/privacy-policy/");
            }
	public void OnShop(){
        
        Application.LoadLevel("Shop");		
	}
	
}

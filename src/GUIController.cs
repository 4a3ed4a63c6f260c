/*
 * Handles scene buttons, pausing and the win state. LevelComplete is static, so other scripts such
 * as EatCompleted can raise it; Update then shows the win panel and one ad, a single time. The
 * object tagged "pizza" is carried between scenes through DontDestroy. In scenes named "Menu",
 * Start removes that object's children and sets its scale to 1.4.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {
	public Animator fruitPanel, MeatPanel, VegePanel;
	public GameObject mixtureObjectParent;
	public GameObject mixtureObject;
	public GameObject mixtureObjectParentPizza;
	public GameObject NormalPizza;
	public GameObject winPanel;
	public GameObject winParticle;
	/// <summary>
	/// Any script can raise this flag, and Start resets it to false in every scene that has this
	/// component.
	/// </summary>
	public static bool LevelComplete;
	/// <summary>
	/// Stops Update from showing the win panel and an ad again on every frame after completion.
	/// </summary>
	bool once;

	public GameObject PausePanel;
	int count;
	// Use this for initialization
	void Start () {
		LevelComplete = false;
		once = true;
			mixtureObjectParent = GameObject.FindGameObjectWithTag ("pizza");
			mixtureObjectParentPizza = GameObject.FindGameObjectWithTag ("pizza");
		if (Application.loadedLevelName.Contains ("Menu")) {
			if (mixtureObjectParent != null && mixtureObjectParent.transform.childCount > 0) {
				mixtureObjectParent.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
				for (int i = 0; i < mixtureObjectParent.transform.childCount; i++) {
					// Destroy takes effect at the end of the frame, so childCount does not shrink
					// during the loop and i reaches every child.
					Destroy (mixtureObjectParent.transform.GetChild (i).gameObject);
				}
			}
				mixtureObjectParentPizza = GameObject.FindGameObjectWithTag ("pizza");
				if (mixtureObjectParentPizza != null) {
					mixtureObjectParentPizza.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
				// Only a pizza with a child has one to remove; after the loop above its children are
				// only marked for removal.
				if (mixtureObjectParentPizza.transform.childCount > 0)
					Destroy(mixtureObjectParentPizza.transform.GetChild (0).gameObject);
				}
			}
		
	}

	// Update is called once per frame
	void Update () {
		if (once && LevelComplete) {
			winParticle.SetActive (true);
			winPanel.SetActive (true);
				// Tries the ad networks in a fixed order: Unity Ads, then an AdMob interstitial
				// (reloaded after it is shown), then AppLovin, then Heyzap. Only the first one
				// that is ready is shown.
				if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
					UnityEngine.Advertisements.Advertisement.Show ();
				} else {
					if (admob.Admob.Instance ().isInterstitialReady ()) {
						admob.Admob.Instance ().showInterstitial ();
						admob.Admob.Instance ().loadInterstitial ();

					} else {
						if (AppLovin.IsIncentInterstitialReady ()) {
							AppLovin.ShowInterstitial ();

						}
						else{
							if(Heyzap.HZInterstitialAd.IsAvailable()){
								Heyzap.HZInterstitialAd.Show();
							}
						}
					}
				}
			once = false;
		}
	}

	/// <summary>
	/// Each panel method sets "move" true on one Animator and false on the other two, so only the
	/// chosen panel is told to move.
	/// </summary>
	public void OnFruit()
	{
		
		fruitPanel.SetBool ("move", true);
		MeatPanel.SetBool ("move", false);
		VegePanel.SetBool ("move", false);
	}
	
	public void OnMeat()
	{
		fruitPanel.SetBool ("move", false);
		MeatPanel.SetBool ("move", true);
		VegePanel.SetBool ("move", false);
	}
	
	public void OnVegetable()
	{
		fruitPanel.SetBool ("move", false);
		MeatPanel.SetBool ("move", false);
		VegePanel.SetBool ("move", true);
	}
	
	public void OnGummy1(){
		if (mixtureObject == null) {
				mixtureObjectParent = GameObject.FindGameObjectWithTag("pizza");
				GameObject temp = Instantiate (mixtureObject, mixtureObject.transform.position, Quaternion.identity);
				temp.transform.parent = mixtureObjectParent.transform;
			}
		// DontDestroyOnLoad acts only on root objects, so the pizza holding the mixture is
		// detached to the scene root and its DontDestroy is enabled before "Gummy2" loads.
		mixtureObject.transform.parent = mixtureObjectParent.transform;
		mixtureObjectParent.transform.parent = null;

		mixtureObjectParent.GetComponent<DontDestroy>().enabled=true;
		Application.LoadLevel ("Gummy2");

	}
	public void OnPause()
	{
		PausePanel.GetComponent<Animator> ().SetBool ("pause", true);
		// A time scale of 0 freezes every movement scaled by Time.deltaTime, such as the
		// MoveTowards calls; OnResume sets it back to 1.
		Time.timeScale = 0;
			admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (300, 350), admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "panel");
			admob.Admob.Instance ().removeBanner ("defaultBanner");

			// Uses the same network order as the win screen, except that StartApp is the final
			// fallback and is shown and then reloaded.
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			} else {
				// admob
				if (admob.Admob.Instance ().isInterstitialReady ()) {
					admob.Admob.Instance ().showInterstitial ();
					admob.Admob.Instance ().loadInterstitial ();
			
				} else {

					// App lovin ADS
					if (AppLovin.IsIncentInterstitialReady ()) {
						AppLovin.ShowInterstitial ();
				
					} else {
					
					// Start app ADS
						StartApp.StartAppWrapper.showAd ();
						StartApp.StartAppWrapper.loadAd ();
					}
				}
		
			}


	}
	public void OnResume()
	{
		PausePanel.GetComponent<Animator> ().SetBool ("pause", false);
		Time.timeScale = 1;
		admob.Admob.Instance ().removeNativeBanner ("panel");
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.TOP_CENTER,0, "defaultBanner");
		}
	public void OnNextBoxShop()
	{
		Application.LoadLevel ("Shop");
	}
	public void OnMenu()
	{
		// Time scale carries over between scenes, so leaving from the pause panel would otherwise
		// start the menu frozen.
		Time.timeScale = 1;
		if (mixtureObjectParentPizza != null) {
			mixtureObjectParentPizza.transform.parent = null;
		}
		Application.LoadLevel (0);
	}

	public void OnNextItalianPizza()
	{
		Application.LoadLevel ("Itallian Oil and sauce");
	}
	public void OnNextOilandSauce()
	{
		Application.LoadLevel ("Pizza Veges Oven");
	}
	public void OnSellPizza()
	{
		Application.LoadLevel ("Menu Box Decoration");
	}
	public void OnEatPizza()
	{
		Application.LoadLevel ("Pizza Eating");
	}

	
	public void OnNextThingsPlaced()
	{
		// Repeats the tag lookup within the same frame, stopping once count passes 10.
		while (mixtureObjectParentPizza == null) {
			mixtureObjectParentPizza = GameObject.FindGameObjectWithTag ("pizza");
			print(mixtureObjectParentPizza);
			print("ddddddddd");
			count ++;
			if(count > 10)
			{
				break;
			}
		}
		// Turns off the current NormalPizza's collider, then replaces the field with the
		// "finishPie" object, which is parented to the pizza at the origin before "Oven Fire"
		// loads.
		NormalPizza.GetComponent<BoxCollider2D> ().enabled = false;
		NormalPizza = GameObject.FindGameObjectWithTag ("finishPie");
		NormalPizza.transform.parent = mixtureObjectParentPizza.transform;
		NormalPizza.transform.position = new Vector3 (0, 0, 0);
		mixtureObjectParentPizza.GetComponent<DontDestroy>().enabled=true;

		if (mixtureObjectParentPizza.transform.childCount >= 0) {
			Application.LoadLevel("Oven Fire");
		}
	}
}

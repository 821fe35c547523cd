/*
 * Main menu. It counts launches so the rate prompt shows only the first time, shows a bottom
 * banner tagged main, and covers the screen with a loading overlay until an AdMob interstitial
 * closes or 6 seconds pass. Escape opens a quit panel; Yes quits, and No restores the banner.
 * Other buttons open store pages.
 */
using admob;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{
	public GameObject loading;
	public GameObject quitPanel;
	public GameObject rateUs;
	private float timer;
	private bool adclosed;
    public bool adBool1 = true;
	public bool adbool=true;

	// Use this for initialization
	void Start ()
	{
		
		adBool1 = true;
		adclosed = false;
		adbool = true;
		// Example: a fresh install reads 0, stores 1 and shows rateUs, while the next launch
		// stores 2 and hides it.
		int starts = PlayerPrefs.GetInt ("start");
		starts++;
		PlayerPrefs.SetInt ("start",starts);
		if (PlayerPrefs.GetInt ("start") == 1) {
			rateUs.SetActive (true);
			PlayerPrefs.SetInt ("start",1);
		} else {
			rateUs.SetActive(false);
		}

		Admob.Instance ().showNativeBannerRelative (new AdSize (550, 80),  AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_BANNER_ID", "main");
		Admob.Instance ().initAdmob ("admob banner id", "YOUR_ADMOB_INTERSTITIAL_ID");
		Admob.Instance ().loadInterstitial ();
		Admob.Instance ().interstitialEventHandler += new Admob.AdmobEventHandler (AdClose);
		loading.SetActive(true);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer+=Time.deltaTime;

		if (Input.GetKey (KeyCode.Escape)) {
			Admob.Instance ().removeNativeBanner ("main");
			quitPanel.SetActive (true);
		}

		if (adclosed)
		{
			loading.SetActive(false);
		}
		// Shows at most one interstitial per instance, and only if it is ready within the first 6
		// seconds and ADSUNLOCK is not 1.
		if(timer <= 6&&adBool1&&PlayerPrefs.GetInt("ADSUNLOCK")!=1&&Admob.Instance().isInterstitialReady()){
			Admob.Instance().showInterstitial();
			adBool1 = false;
		}
		if (timer > 6)
		{
			
			loading.SetActive(false);
		}

	}

	/// <summary>
	/// Removes the main banner before leaving, matching the tag set in Start.
	/// </summary>
	public void Play ()
	{
		Admob.Instance ().removeNativeBanner ("main");
		Application.LoadLevel ("CarSelectionOr");
	}

	public void RateUs ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.freeroam.drift.apps&hl=en");
	}
	
	public void MoreGames ()
	{
		Application.OpenURL ("https://itunes.apple.com/developer/example-studio/id0000000000");
	}

	/// <summary>
	/// Registered in Start. When the interstitial closes, it hides the overlay through adclosed and
	/// loads the next interstitial.
	/// </summary>
	void AdClose (string eventName, string msg)
	{
		Admob ad = Admob.Instance ();
		if (eventName == AdmobEvent.onAdClosed) {
			adclosed=true;
			ad.loadInterstitial ();
		}


	}

    public void Yes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Escape removed the banner, so dismissing the quit panel shows it again under the same tag.
    /// </summary>
    public void No()
    {
        Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_BANNER_ID", "main");
        quitPanel.SetActive(false);
    }

	public void Hourse ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.course.gallop.apps");
	}

	public void Jungle ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.zoo.adventure.animal.apps");
	}

	public void Flail ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.flair.destroy.ziggs.apps");
	}

}

/*
 * Runs the in-level HUD and ad flow. Awake reads the chosen car index, which Update uses to show
 * car1 for 0 or car2 for 1. Start sets the level clock and initializes the ad networks. Each
 * frame, Update counts the clock down and shows the fail panel when it runs out or
 * collisionScript.failed is set. It shows the complete panel when LevelComplete.complete is set.
 * Buttons swap AdMob native banners by tag and reset timeScale before changing scenes.
 */
using System;
using admob;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GuiManager : MonoBehaviour
{
	public GameObject PausePanel;
	public GameObject levelcompletepanel;
	public GameObject levelfail;
	public GameObject timepanel;
	public GameObject carPoint;
	/// <summary>
	/// Static so CheckPoints can add 10 seconds for each checkpoint reached.
	/// </summary>
	public static float leveltime;
	public Text Timer;
	private int carID;
	public GameObject[] cars;
	public GameObject car1;
	public GameObject car2;
	public GameObject loading;
	private bool adclosed;
	/// <summary>
	/// Seconds since the scene started; the load-time interstitial may only show while this is 6 or
	/// less.
	/// </summary>
	private float timer;
	private bool adbool=true;
	private bool adbool2=true;
	private bool adbool3=true;
    public bool adBool1 = true;
    public bool adBool9 = true;
	private bool admobBool=true;
	// Use this for initialization
	void Start ()
	{
		
		adclosed = false;
		adBool1 = true;
		adbool = true;
        adBool9 = true;
		adbool2 = true;
		adbool3 = true;
		admobBool = true;
		timer = 0;
		loading.SetActive (true);
		if (Application.loadedLevelName == "Level_FreeMode") {
			// Free mode gets a clock too large to run out in play, and other levels get 100
			// seconds.
			leveltime = 500000000;
		} else {
			leveltime = 100;
		}

	Admob.Instance ().showNativeBannerRelative (new AdSize (280, 80),  AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_GAMEPLAY_BANNER_ID", "gamePlay");
	
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZInterstitialAd.Fetch ();
		Admob.Instance ().initAdmob ("admob banner id", "YOUR_ADMOB_INTERSTITIAL_ID");
		Admob.Instance ().loadInterstitial ();
		// AdClose sets adclosed when the interstitial closes, which lets Update hide the loading
		// overlay before 6 seconds.
		Admob.Instance ().interstitialEventHandler += new Admob.AdmobEventHandler (AdClose);

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
	}

	void Awake ()
	{
		
		// Awake runs before Start and Update, so carID is set before the first car toggle.
		carID = PlayerPrefs.GetInt ("Car");
	}

	
	// Update is called once per frame
	void Update ()
	{
		
		// Both clocks use scaled frame time, so they stop while timeScale is 0, as after Pause.
		timer += Time.deltaTime;

		leveltime -= Time.deltaTime;

		if (Input.GetKey (KeyCode.Escape)) {
			Admob.Instance ().removeNativeBanner ("gamePlay");
			// Shows at most one full-screen ad per instance on Escape and skips it when ADSUNLOCK
			// is 1. It falls back to StartApp when Unity Ads is not ready.
			if (adbool && PlayerPrefs.GetInt ("ADSUNLOCK") != 1)
			{
				if (Advertisement.IsReady ())
				{
					Advertisement.Show ();
					adbool = false;
				}
				else
				{
					StartAppWrapper.showAd ();
					StartAppWrapper.loadAd ();
					adbool = false;
				}
				
			}
			Time.timeScale = 0;
			PausePanel.SetActive (true);
		}

		if (adclosed) {
			loading.SetActive (false);
		}

		// Shows at most one AdMob interstitial per instance, and only if it becomes ready within
		// the first 6 seconds.
		if (timer <= 6 && admobBool && PlayerPrefs.GetInt("ADSUNLOCK") != 1&&Admob.Instance().isInterstitialReady())
		{
			Admob.Instance().showInterstitial();
			admobBool = false;
		}

		if (timer > 6)
		{
			loading.SetActive(false);
		}

		// The activeSelf check and the clearing of failed keep this block from running again on
		// later frames.
		if ((leveltime <= 0 || collisionScript.failed) && !levelfail.activeSelf) {
			Admob.Instance ().showNativeBannerRelative (new AdSize (550, 80), AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_BANNER_ID", "fail");
			Admob.Instance ().showNativeBannerRelative (new AdSize (360, 280), AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_LARGE_ID", "fail1");
			Admob.Instance ().removeNativeBanner ("gamePlay");
			if (adbool3 && PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
				Debug.Log ("abc");
				HZInterstitialAd.Show ();
				HZInterstitialAd.Fetch ();
				adbool3 = false;
			} 
			levelfail.SetActive (true);
			timepanel.SetActive (false);
			collisionScript.failed = false;
		}

		if (carID == 0) {
			car1.SetActive (true);
			car2.SetActive (false);
		}

		if (carID == 1) {
			car1.SetActive (false);
			car2.SetActive (true);
		}

		// Convert.ToInt32 rounds to the nearest integer, so 99.6 seconds left shows 100.
		int t = System.Convert.ToInt32 (leveltime);
		Timer.text = t.ToString ();

		// complete is set by LevelComplete's trigger and cleared here, so the panel and banners
		// are set up once.
		if (LevelComplete.complete) {
			Admob.Instance ().removeNativeBanner ("gamePlay");

			Admob.Instance ().showNativeBannerRelative (new AdSize (550, 80), AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_BANNER_ID", "complete");
			Admob.Instance ().showNativeBannerRelative (new AdSize (360, 280), AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_LARGE_ID", "complete1");
			levelcompletepanel.SetActive (true);
			LevelComplete.complete = false;
			timepanel.SetActive (false);
		}		
	}

	/// <summary>
	/// Replaces the gameplay banner with the pause pair; Resume reverses this.
	/// </summary>
	public void Pause ()
	{
		Admob.Instance ().removeNativeBanner ("gamePlay");

		Admob.Instance ().showNativeBannerRelative (new AdSize (550, 80), AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_BANNER_ID", "pause");
		Admob.Instance ().showNativeBannerRelative (new AdSize (360, 280), AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_LARGE_ID", "pause1");
		if (adbool2 && PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
				adbool2 = false;
			} else {
				StartAppWrapper.showAd ();
				StartAppWrapper.loadAd ();
				adbool2 = false;
			}

		}
		Time.timeScale = 0;
		PausePanel.SetActive (true);
		timepanel.SetActive (false);
	}

	public void Resume ()
	{
		Time.timeScale = 1; 
		Admob.Instance ().removeNativeBanner ("pause");
		Admob.Instance ().removeNativeBanner ("pause1");
		Admob.Instance ().showNativeBannerRelative (new AdSize (280, 80), AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_GAMEPLAY_BANNER_ID", "gamePlay");
		PausePanel.SetActive (false);
		timepanel.SetActive (true);
	}

	/// <summary>
	/// Removes every panel banner tag, since any of the fail, complete or pause pairs may be on
	/// screen.
	/// </summary>
	public void Restart ()
	{
		Time.timeScale = 1;
		Admob.Instance ().removeNativeBanner ("fail");
		Admob.Instance ().removeNativeBanner ("fail1");
		Admob.Instance ().removeNativeBanner ("complete");
		Admob.Instance ().removeNativeBanner ("complete1");
		Admob.Instance ().removeNativeBanner ("pause");
		Admob.Instance ().removeNativeBanner ("pause1");
		Application.LoadLevel (Application.loadedLevel);
		
		timepanel.SetActive (true);
		

	}

	public void MainMenu ()
	{
		Time.timeScale = 1;
		Admob.Instance ().removeNativeBanner ("fail");
		Admob.Instance ().removeNativeBanner ("fail1");
		Admob.Instance ().removeNativeBanner ("complete");
		Admob.Instance ().removeNativeBanner ("complete1");
		Admob.Instance ().removeNativeBanner ("pause");
		Admob.Instance ().removeNativeBanner ("pause1");
		admobBool = true;
		Application.LoadLevel ("Main_Menu");
	}

	public void Next ()
	{
		Time.timeScale = 1;
		Admob.Instance ().removeNativeBanner ("complete");
		Admob.Instance ().removeNativeBanner ("complete1");
		Application.LoadLevel ("Levels");
	}

	void AdClose (string eventName, string msg)
	{
		
		Admob ad = Admob.Instance ();
		// Reloads the interstitial after it closes so another one can be ready.
		if (eventName == AdmobEvent.onAdClosed) {
			adclosed = true;
			ad.loadInterstitial ();
		}

	
	}
}

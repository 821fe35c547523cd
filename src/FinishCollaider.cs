/*
 * Finish-line trigger. When a Player-tagged collider enters, it freezes time, shows the complete
 * panel, adds CheckPoints.score to the saved coin balance and swaps the gameplay banner for two
 * completion banners. It shows at most one full-screen ad per instance unless ADSUNLOCK is 1,
 * using Unity Ads if ready and StartApp otherwise. From then on, Update stores the unlock key for
 * the loaded level every frame.
 */
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using StartApp;

public class FinishCollaider : MonoBehaviour
{
	public GameObject MissionCompletePanel;
	public bool MissionComplete;
    public bool adBool1 = true;
	// Use this for initialization
	void Start ()
	{
	    adBool1 = true;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
		if (MissionComplete) {
			// Scene Level_N maps to key Level0N, so Level_3 writes Level03 and Level_10 writes
			// Level010; LevelManager and FreeMode read these keys.
			if (Application.loadedLevelName == "Level_1") {
				PlayerPrefs.SetInt ("Level01", 1);
			}
			if (Application.loadedLevelName == "Level_2") {
				PlayerPrefs.SetInt ("Level02", 1);
			}
			if (Application.loadedLevelName == "Level_3") {
				PlayerPrefs.SetInt ("Level03", 1);
			}
			if (Application.loadedLevelName == "Level_4") {
				PlayerPrefs.SetInt ("Level04", 1);
			}
			if (Application.loadedLevelName == "Level_5") {
				PlayerPrefs.SetInt ("Level05", 1);
			}
			if (Application.loadedLevelName == "Level_6") {
				PlayerPrefs.SetInt ("Level06", 1);
			}
			if (Application.loadedLevelName == "Level_7") {
				PlayerPrefs.SetInt ("Level07", 1);
			}
			if (Application.loadedLevelName == "Level_8") {
				PlayerPrefs.SetInt ("Level08", 1);
			}
			if (Application.loadedLevelName == "Level_9") {
				PlayerPrefs.SetInt ("Level09", 1);
			}
            if (Application.loadedLevelName == "Level_10")
            {
                PlayerPrefs.SetInt("Level010", 1);
            }
            if (Application.loadedLevelName == "Level_11")
            {
                PlayerPrefs.SetInt("Level011", 1);
            }
        }
	}


	void OnTriggerEnter (Collider car)
	{
		if (car.tag == "Player") {
			MissionCompletePanel.SetActive (true);
			Time.timeScale = 0;
			MissionComplete = true;
            // Example: 400 saved coins plus a score of 105 from three checkpoints stores 505.
            int money = PlayerPrefs.GetInt("Amount");
			money += CheckPoints.score;
			PlayerPrefs.SetInt ("Amount", money);
			Admob.Instance ().removeNativeBanner ("gamePlay");

			Admob.Instance ().showNativeBannerRelative (new AdSize (550, 80),  AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_BANNER_ID", "complete");
			Admob.Instance ().showNativeBannerRelative (new AdSize (360, 280), AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_LARGE_ID", "complete1");
			// adBool1 turns false after either branch, so entering the trigger again shows no
			// second ad.
			if (adBool1&&PlayerPrefs.GetInt("ADSUNLOCK")!=1)
			{
				if (Advertisement.IsReady ())
				{
					Advertisement.Show ();
					adBool1 = false;
				}
				else
				{
					StartAppWrapper.showAd ();
					StartAppWrapper.loadAd ();
					adBool1 = false;
				}
				
			}
		}
	}
}

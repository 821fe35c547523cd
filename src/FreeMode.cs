/*
 * Shows top and bottom banners tagged scene and scene1. It hides freeLock once Level03 is saved as
 * 1 and loads the free-mode level on selection.
 */
using UnityEngine;

public class FreeMode : MonoBehaviour {
	private bool adbool=true;
	public GameObject freeLock;
	// Use this for initialization
	void Start () {

		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(550,80), admob.AdPosition.TOP_CENTER, 0,"YOUR_ADMOB_NATIVE_BANNER_ID","scene");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(550,80), admob.AdPosition.BOTTOM_CENTER, 0,"YOUR_ADMOB_NATIVE_BANNER_ID","scene1");
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("Level03") == 1) {
			freeLock.SetActive (false);
		} else {
			freeLock.SetActive (true);
		}
	}

	public void FreeModeSelection ()
	{
		// Removes the two banners Start showed before the free-mode level loads.
		admob.Admob.Instance ().removeNativeBanner ("scene");
		admob.Admob.Instance ().removeNativeBanner ("scene1");
		Application.LoadLevel ("Level_FreeMode");
	}

}

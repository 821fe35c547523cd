/*
 * Mode-select screen that goes to the level list, or back to car selection through the button or
 * Escape. Before each scene change it removes the two banners FreeMode shows under the scene and
 * scene1 tags.
 */
using admob;
using UnityEngine;
using Heyzap;
using UnityEngine.Advertisements;

public class CareerMode : MonoBehaviour
{
	bool adclosed;
	private bool adbool=true;
	public float timer = 6;
	public bool adBool1=true;
	// Use this for initialization
	void Start ()
	{
		
		adBool1 = true;
		adclosed = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		timer -= Time.deltaTime;

		if (Input.GetKey (KeyCode.Escape)) {
			Admob.Instance ().removeNativeBanner ("scene");
			Admob.Instance ().removeNativeBanner ("scene1");
			Application.LoadLevel ("CarSelectionOr");
		}
	}

	public void CareerModeSelection ()
	{
		// Same banner cleanup as BackButton, because both leave this screen.
		Admob.Instance ().removeNativeBanner ("scene");
		Admob.Instance ().removeNativeBanner ("scene1");
		Application.LoadLevel ("Levels");
	}

	public void BackButton ()
	{
		Admob.Instance ().removeNativeBanner ("scene");
		Admob.Instance ().removeNativeBanner ("scene1");
		Application.LoadLevel ("CarSelectionOr");

	}
}

/*
 * Level-end trigger. When a Player-tagged collider enters, it sets the static complete flag for
 * GuiManager to show the complete panel. From then on, Update stores the unlock key for the loaded
 * scene every frame.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public bool missioncomplete;
	/// <summary>
	/// Static so GuiManager can read it and clear it after reacting once.
	/// </summary>
	public static bool complete = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (missioncomplete) {
			// Level_N maps to key Level0N, for example Level_7 writes Level07 and Level_11 writes
			// Level011. Any other scene name writes nothing.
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
			if (Application.loadedLevelName == "Level_10") {
				PlayerPrefs.SetInt ("Level010", 1);
			}
			if (Application.loadedLevelName == "Level_11") {
				PlayerPrefs.SetInt ("Level011", 1);
			}
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player") {
			missioncomplete = true;
			complete = true;
		}
	}
}

/*
 * Level-list screen. Update rereads the saved LevelNN keys every frame. It hides each of the
 * eleven level objects whose key is 1 and shows the rest, so unlocks written by LevelComplete or
 * FinishCollaider appear without reloading the screen. The public methods load a level scene by
 * name, the main menu or the scene-selection screen.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
	public GameObject level11;
	public GameObject BackButton;
	private bool adbool;
	// Use this for initialization
	void Start () {

		adbool = true;
	
	}
	
	// Update is called once per frame
	void Update () {

		// A missing key reads as 0, so on a fresh install every level object stays active.
		if (PlayerPrefs.GetInt ("Level01") == 1) {
			level1.SetActive (false);
		}else{level1.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level02") == 1) {
			level2.SetActive (false);
		}else{level2.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level03") == 1) {
			level3.SetActive (false);
		}else{level3.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level04") == 1) {
			level4.SetActive (false);
		}else{level4.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level05") == 1) {
			level5.SetActive (false);
		}else{level5.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level06") == 1) {
			level6.SetActive (false);
		}else{level6.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level07") == 1) {
			level7.SetActive (false);
		}else{level7.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level08") == 1) {
			level8.SetActive (false);
		}else{level8.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level09") == 1) {
			level9.SetActive (false);
		}else{level9.SetActive (true);
		}

        // Keys for levels 10 and 11 keep the zero after Level, matching what LevelComplete writes:
        // Level010 and Level011.
        if (PlayerPrefs.GetInt("Level010") == 1)
        {
            level10.SetActive(false);
        }
        else
        {
            level10.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level011") == 1)
        {
            level11.SetActive(false);
        }
        else
        {
            level11.SetActive(true);
        }
    }

	public void MainPage ()
	{
		Application.LoadLevel ("Main_Menu");
	}

	/// <summary>
	/// Each LevelNN method loads one scene by name, and Application.LoadLevel only finds scenes
	/// listed in the build settings.
	/// </summary>
	public void Level01 ()
	{
		
		Application.LoadLevel ("Level_1");
	}

	public void Level02 ()
	{
		
		Application.LoadLevel ("Level_2");
	}

	public void Level03 ()
	{
		
		Application.LoadLevel ("Level_3");
	}

	public void Level04 ()
	{
		
		Application.LoadLevel ("Level_4");
	}

	public void Level05 ()
	{
		
		Application.LoadLevel ("Level_5");
	}

	public void Level06 ()
	{
		
		Application.LoadLevel ("Level_6");
	}

	public void Level07 ()
	{
		
		Application.LoadLevel ("Level_7");
	}

	public void Level08 ()
	{
		
		Application.LoadLevel ("Level_8");
	}

	public void Level09 ()
	{
		
		Application.LoadLevel ("Level_9");
	}

    public void Level10()
    {
        Application.LoadLevel("Level_10");
    }

    public void Level11()
    {
        Application.LoadLevel("level_11");
    }

    /// <summary>
    /// Level12 loads a scene that has no matching level object or unlock key on this screen.
    /// </summary>
    public void Level12()
    {
        Application.LoadLevel("level_12");
    }

    /// <summary>
    /// Returns to the screen that CarSelection.Select opens after saving the car.
    /// </summary>
    public void BackToSceneSelection()
    {
        Application.LoadLevel("SceneSelection");
    }

}

/*
 * Countdown and pause control. time drains by frame time, and at zero the game freezes and shows
 * the failed panel. Each button that loads a scene first sets timeScale back to 1, because
 * timeScale carries over into the next scene.
 */
using System;
using UnityEngine;


public class GameManager:MonoBehaviour
{

	public GameObject PausePanel;
	public GameObject MissionFailed;
	public GameObject MissionComplete;
	public GameObject PauseBtn;
	public float time;
	public GameObject quitPanel;


	void Start ()
	{

	}



	
	// Update is called once per frame
	void Update ()
	{

		time -= Time.deltaTime;
		// Convert.ToInt32 rounds to the nearest integer, so failure triggers once time drops to
		// about 0.5 or below.
		int t = System.Convert.ToInt32 (time);
		if (t <= 0) {
			Time.timeScale = 0;
			MissionFailed.SetActive (true);
			PauseBtn.SetActive (false);
		}
		
				
	}



	public void Pause ()
	{
		Time.timeScale = 0;
		PausePanel.SetActive (true);
		PauseBtn.SetActive (false);
	}

	public void Resume ()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		PauseBtn.SetActive (true);
	}

	public void Restart ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void NextMission ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void MainMenu ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Main_Menu");
	}

}

/*
 * Plays the game end to end through Host with text actions ('Class.Method' button presses, 'wait
 * N', 'key K', 'drive Target'), then checks the loaded scene, which objects are active,
 * PlayerPrefs values and Time.timeScale. xUnit builds a new GameTests for each test, so each test
 * gets its own empty temp file, named in PLAYERPREFS, before Host.Begin; Dispose deletes it. Tests
 * set PlayerPrefs before their first action to start from a given save state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests : IDisposable
{
	/// <summary>
	/// Actions from consent to the level list; index 0 is skipped once consent has been given.
	/// </summary>
	static readonly string[] toLevels = { "PrivacyPolicy.Accept", "MainMenu.Play", "CarSelection.Select", "CareerMode.CareerModeSelection" };
	/// <summary>
	/// Path.GetTempFileName creates the empty file, and this initializer runs once per test
	/// instance.
	/// </summary>
	string prefs = Path.GetTempFileName ();

	public GameTests ()
	{
		// Set before Host.Begin, which is the first call that could read it.
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefs);
		Host.Begin ();
	}

	public void Dispose ()
	{
		File.Delete (prefs);
	}

	/// <summary>
	/// The action text is the assertion message, so a failing step is named in the test output.
	/// </summary>
	static void Do (params string[] actions)
	{
		foreach (string action in actions)
			Assert.True (Host.Act (action), action);
	}

	/// <summary>
	/// activeSelf is the object's own flag, not whether its parents are active too.
	/// </summary>
	static bool Shown (string name)
	{
		return Host.Find (name).activeSelf;
	}

	static void InScene (string scene)
	{
		Assert.Equal (scene, Application.loadedLevelName);
	}

	[Fact]
	public void ConsentIsAskedUntilGiven ()
	{
		Do ("PrivacyPolicy.Decline");
		Assert.True (Shown ("declinePanel"));
		Do ("wait 4");
		Assert.False (Shown ("declinePanel"));
		InScene ("PrivacyPolicy");
		Do ("PrivacyPolicy.Accept");
		InScene ("Main_Menu");
		// Starting again on the same prefs file checks that the accepted consent was saved.
		Host.Begin ();
		InScene ("Main_Menu");
	}

	[Fact]
	public void MainMenuAsksForARatingOnceAndCanQuit ()
	{
		Do ("PrivacyPolicy.Accept");
		Assert.True (Shown ("rateUs"));
		Host.Begin ();
		Assert.False (Shown ("rateUs"));
		Do ("key Escape");
		Assert.True (Shown ("quitPanel"));
		Do ("MainMenu.No");
		Assert.False (Shown ("quitPanel"));
		Do ("MainMenu.Play");
		InScene ("CarSelectionOr");
	}

	[Fact]
	public void ShopSellsTheSecondCarForAThousandCoins ()
	{
		PlayerPrefs.SetInt ("Amount", 999);
		Do ("PrivacyPolicy.Accept", "MainMenu.Play", "CarSelection.Next", "CarSelection.buy6");
		Assert.True (Shown ("lessmoneny"));
		// Act returns false here, so a refused action is checked by asserting false rather than
		// through Do.
		Assert.False (Host.Act ("CarSelection.Select"));
		PlayerPrefs.SetInt ("Amount", 1200);
		Do ("wait 3");
		Assert.False (Shown ("lessmoneny"));
		Do ("CarSelection.buy6");
		// 1200 - 1000 = 200, so the second car costs 1000 coins.
		Assert.Equal (200, PlayerPrefs.GetInt ("Amount"));
		Do ("CarSelection.Select");
		// Car is stored as an index, so 1 is the second car.
		Assert.Equal (1, PlayerPrefs.GetInt ("Car"));
		InScene ("SceneSelection");
	}

	[Fact]
	public void FreeModeIsLockedUntilLevelThreeIsDone ()
	{
		Do ("PrivacyPolicy.Accept", "MainMenu.Play", "CarSelection.Select");
		Assert.True (Shown ("freeLock"));
		Assert.False (Host.Act ("FreeMode.FreeModeSelection"));
		Do ("CareerMode.CareerModeSelection");
		InScene ("Levels");
		PlayerPrefs.SetInt ("Level03", 1);
		Do ("LevelManager.BackToSceneSelection");
		Assert.False (Shown ("freeLock"));
		Do ("FreeMode.FreeModeSelection");
		InScene ("Level_FreeMode");
	}

	[Fact]
	public void LevelsUnlockAsTheyAreFinished ()
	{
		// With only Level010 saved as finished, Level11 opens while Level02 stays locked.
		PlayerPrefs.SetInt ("Level010", 1);
		Do (toLevels);
		Assert.True (Shown ("level1"));
		Assert.False (Host.Act ("LevelManager.Level02"));
		Assert.False (Shown ("level10"));
		Do ("LevelManager.Level11");
		InScene ("Level_11");
		Do ("drive FinishLine");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level011"));
	}

	[Fact]
	public void RaceThroughTheCheckPointsPaysAtTheFinish ()
	{
		PlayerPrefs.SetInt ("Amount", 5);
		Do (toLevels);
		Do ("LevelManager.Level01");
		for (int i = 1; i <= 3; i++) {
			float before = GuiManager.leveltime;
			Do ("drive CheckPoint" + i);
			// Each checkpoint adds between 8 and 10 to leveltime.
			Assert.InRange (GuiManager.leveltime - before, 8, 10);
			Assert.False (Host.Find ("CheckPoint" + i).GetComponent<Renderer> ().enabled);
		}
		Do ("drive FinishLine");
		Assert.True (Shown ("levelcompletepanel"));
		Assert.Equal (0, Time.timeScale);
		// Three checkpoints at 35 each give 5 + 105 = 110.
		Assert.Equal (5 + 3 * 35, PlayerPrefs.GetInt ("Amount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level01"));
		Do ("GuiManager.Next");
		InScene ("Levels");
		Assert.False (Shown ("level1"));
		Do ("LevelManager.Level02", "drive FinishLine");
		// Finishing level 2 adds another 105, for 215 in total.
		Assert.Equal (5 + 6 * 35, PlayerPrefs.GetInt ("Amount"));
	}

	[Fact]
	public void RaceFailsWhenTimeRunsOutOrTheCarIsWrecked ()
	{
		Do (toLevels);
		// After 99 seconds there is no failure, and it appears at the 100th second.
		Do ("LevelManager.Level01", "wait 99");
		Assert.False (Shown ("levelfail"));
		Do ("wait 1");
		Assert.True (Shown ("levelfail"));
		Do ("GuiManager.Restart");
		Assert.False (Shown ("levelfail"));
		for (int i = 0; i < 6; i++)
			Do ("drive TrafficCar", "drive CheckPoint1");
		// After six hits the health bar's fill is exactly 0.
		Assert.Equal (0, Host.Find ("HealthBar").GetComponent<Image> ().fillAmount);
		Assert.True (Shown ("levelfail"));
		// Console output is captured only for the next hit, and the original writer is put back
		// before asserting.
		TextWriter console = Console.Out;
		StringWriter ads = new StringWriter ();
		Console.SetOut (ads);
		Do ("drive TrafficCar");
		Console.SetOut (console);
		Assert.DoesNotContain ("banner fail", ads.ToString ());
	}

	[Fact]
	public void LevelButtonsPauseRestartGoOnAndLeave ()
	{
		Do (toLevels);
		Do ("LevelManager.Level01", "GuiManager.Pause");
		Assert.True (Shown ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("GuiManager.Resume", "key Escape", "wait 1");
		// The timer still reads 100 after a second of waiting, so Escape stopped time.
		Assert.Equal ("100", Host.Find ("Timer").GetComponent<Text> ().text);
		Do ("GuiManager.Resume");
		Assert.False (Shown ("PausePanel"));
		Do ("GameManager.Pause");
		Assert.False (Shown ("PauseBtn"));
		Assert.Equal (0, Time.timeScale);
		Do ("GameManager.Resume");
		Assert.True (Shown ("PauseBtn"));
		Assert.Equal (1, Time.timeScale);
		Do ("drive CheckPoint1", "GuiManager.Restart");
		InScene ("Level_1");
		Assert.True (Host.Find ("CheckPoint1").GetComponent<Renderer> ().enabled);
		Do ("drive FinishLine", "GameManager.NextMission");
		InScene ("Level_2");
		Do ("GameManager.MainMenu");
		InScene ("Main_Menu");
		Do ("MainMenu.Play", "CarSelection.MainMenu");
		InScene ("Main_Menu");
		Do (toLevels [1], toLevels [2], toLevels [3], "LevelManager.Level01", "GuiManager.MainMenu");
		InScene ("Main_Menu");
	}

	[Fact]
	public void TheChosenCarIsTheOneOnTheRoad ()
	{
		PlayerPrefs.SetInt ("Amount", 1000);
		Do ("PrivacyPolicy.Accept", "MainMenu.Play", "CarSelection.Next", "CarSelection.buy6", "CarSelection.Select", "CareerMode.CareerModeSelection", "LevelManager.Level01");
		Assert.True (Shown ("car2"));
		Assert.False (Shown ("car1"));
	}

	[Fact]
	public void FreeModeTimeDoesNotRunOut ()
	{
		PlayerPrefs.SetInt ("Level03", 1);
		Do ("PrivacyPolicy.Accept", "MainMenu.Play", "CarSelection.Select", "FreeMode.FreeModeSelection", "wait 101");
		// After 101 seconds the timer still shows 500000000, past the 100 that fails a career
		// level.
		Assert.Equal ("500000000", Host.Find ("Timer").GetComponent<Text> ().text);
		Assert.False (Shown ("levelfail"));
	}

	[Fact]
	public void TrafficCarTurnsBackAtItsCube ()
	{
		Do (toLevels);
		Do ("LevelManager.Level01", "wait 2");
		Transform traffic = Host.Find ("TrafficCar").transform;
		// Two seconds in, the car is past z = 45, and two seconds later it is back below it.
		Assert.True (traffic.position.z > 45);
		Do ("wait 2");
		Assert.True (traffic.position.z < 45);
	}

	[Fact]
	public void ArrowPointsAtTheNextCheckPoint ()
	{
		Do (toLevels);
		Do ("LevelManager.Level01");
		Assert.True (Facing ("CheckPoint1") > 0.999f);
		Do ("drive CheckPoint1");
		Assert.True (Facing ("CheckPoint2") > 0.999f);
	}

	/// <summary>
	/// Returns the cosine between the arrow's forward axis (UnitZ rotated by its rotation) and the
	/// unit direction to the checkpoint. 1 means pointing straight at it, and 0.999 allows about
	/// 2.6 degrees.
	/// </summary>
	static float Facing (string checkPoint)
	{
		Transform arrow = Host.Find ("arrow").transform;
		System.Numerics.Vector3 way = Host.Find (checkPoint).transform.position - arrow.position;
		return System.Numerics.Vector3.Dot (System.Numerics.Vector3.Transform (System.Numerics.Vector3.UnitZ, arrow.rotation), System.Numerics.Vector3.Normalize (way));
	}
}

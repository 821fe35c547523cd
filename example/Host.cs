/*
 * Runs the game's scripts as a text game. Main reads one command per line, Act turns it into
 * engine frames, and View prints the loaded scene after each accepted command. Begin hands Engine
 * the scene list and Build. Each scene load clears the objects and calls Build, which makes that
 * scene's objects, wires script fields to them and refills shownWith and lockedBy. Press checks
 * those tables before it calls the named public method by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds each scene's objects, runs the frames and takes the player's actions.
public static class Host
{
	/// <summary>
	/// Seconds per simulated frame: wait 1 runs 50 frames, and drive moves the car 20 × 0.02 = 0.4
	/// units a frame.
	/// </summary>
	const float frame = 0.02f;
	/// <summary>
	/// Maps a Script.Method button to the object that must be active for it to be pressed.
	/// </summary>
	static Dictionary<string, GameObject> shownWith = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Maps a Script.Method button to the object that blocks it while active.
	/// </summary>
	static Dictionary<string, GameObject> lockedBy = new Dictionary<string, GameObject> ();

	public static void Main ()
	{
		Begin ();
		Console.WriteLine (View ());
		string line;
		// Stops on Application.Quit or end of input; a rejected command runs no frame and prints a
		// refusal instead of the view.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Act (line) ? View () : "cannot do \"" + line + "\" here");
	}

	public static void Begin ()
	{
		Engine.scenes = new string[] { "PrivacyPolicy", "Main_Menu", "CarSelectionOr", "SceneSelection", "Levels", "Level_1", "Level_2", "Level_3", "Level_4",
			"Level_5", "Level_6", "Level_7", "Level_8", "Level_9", "Level_10", "Level_11", "Level_12", "Level_FreeMode" };
		Engine.build = Build;
		// LoadLevel only records the index, so frames run until Engine has built the scene,
		// including any scene a script loads straight away.
		Application.LoadLevel (0);
		while (Engine.loading)
			Engine.Frame (frame);
	}

	public static bool Act (string line)
	{
		string[] words = line.Trim ().Split (' ');
		float seconds;
		if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Rounds to whole frames: wait 0.01 gives 0.5, which Math.Round sends to 0 frames.
			for (int i = 0; i < Math.Round (seconds / frame); i++)
				Engine.Frame (frame);
		} else if (words.Length == 2 && words [0] == "key" && Enum.TryParse (words [1], out Input.held)) {
			// The key reads as held for exactly one frame.
			Engine.Frame (frame);
			Input.held = KeyCode.None;
		} else if (words.Length == 2 && words [0] == "drive" && Find (words [1]) != null && GameObject.FindGameObjectWithTag ("Player") != null) {
			Transform car = GameObject.FindGameObjectWithTag ("Player").transform, target = Find (words [1]).transform;
			// Moves the Player car in a straight line, ignoring obstacles, until it is within 1
			// unit; contacts still fire on the frames along the way.
			while (Vector3.Distance (car.position, target.position) > 1) {
				car.position = Vector3.MoveTowards (car.position, target.position, 20 * frame);
				Engine.Frame (frame);
			}
		} else if (words.Length == 1 && Press (words [0]))
			Engine.Frame (frame);
		else
			return false;
		// Runs any scene load the command started, so View shows the new scene rather than the old
		// one.
		while (Engine.loading)
			Engine.Frame (frame);
		return true;
	}

	static bool Press (string button)
	{
		string[] names = button.Split ('.');
		// Needs exactly one dot; for example MainMenu.Yes is refused while quitPanel is hidden.
		if (names.Length != 2 || shownWith.ContainsKey (button) && !shownWith [button].activeSelf || lockedBy.ContainsKey (button) && lockedBy [button].activeSelf)
			return false;
		// The first active object with a script of that class name and such a method gets the
		// call, even if its renderer is off.
		foreach (GameObject o in Engine.objects)
			foreach (Component script in o.components)
				if (o.activeSelf && script.GetType ().Name == names [0]) {
					// Only public, argument-free methods declared on the script's own class count,
					// so inherited engine methods can't be pressed.
					MethodInfo method = script.GetType ().GetMethod (names [1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
					if (method != null) {
						method.Invoke (script, null);
						return true;
					}
				}
		return false;
	}

	public static GameObject Find (string name)
	{
		foreach (GameObject o in Engine.objects)
			if (o.name == name)
				return o;
		return null;
	}

	public static string View ()
	{
		List<string> seen = new List<string> ();
		foreach (GameObject o in Engine.objects) {
			Renderer renderer = o.GetComponent<Renderer> ();
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			// Lists active objects whose Renderer, if any, is enabled; a Text adds its string and
			// an Image its fill, such as 0.5 or 1.
			if (o.activeSelf && (renderer == null || renderer.enabled))
				seen.Add (o.name + (text != null ? " " + text.text : "") + (image != null ? " " + image.fillAmount.ToString ("0.##") : ""));
		}
		return Application.loadedLevelName + ": " + string.Join (", ", seen);
	}

	static void Build (string scene)
	{
		// Both tables point at the old scene's objects, so they are emptied before new ones are
		// made.
		shownWith.Clear ();
		lockedBy.Clear ();
		if (scene == "PrivacyPolicy") {
			PrivacyPolicy privacy = Make ("PrivacyPolicy").AddComponent<PrivacyPolicy> ();
			privacy.black = Make ("black", false);
			privacy.declinePanel = Make ("declinePanel", false);
		} else if (scene == "Main_Menu") {
			MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
			menu.loading = Make ("loading", false);
			menu.quitPanel = Make ("quitPanel", false);
			menu.rateUs = Make ("rateUs", false);
			shownWith ["MainMenu.Yes"] = shownWith ["MainMenu.No"] = menu.quitPanel;
		} else if (scene == "CarSelectionOr") {
			CarSelection shop = Make ("CarSelection").AddComponent<CarSelection> ();
			shop.Amount = Make ("Amount").AddComponent<Text> ();
			shop.playerCar1 = Make ("playerCar1");
			shop.playercar2 = Make ("playercar2");
			shownWith ["CarSelection.buy6"] = shop.Buy = Make ("Buy", false);
			shownWith ["CarSelection.Select"] = shop.select = Make ("select");
			shownWith ["CarSelection.Next"] = shop.next11 = Make ("next11");
			shownWith ["CarSelection.Previous"] = shop.prev11 = Make ("prev11");
			shop.lessmoneny = Make ("lessmoneny", false);
		} else if (scene == "SceneSelection") {
			Make ("CareerMode").AddComponent<CareerMode> ();
			FreeMode free = Make ("FreeMode").AddComponent<FreeMode> ();
			lockedBy ["FreeMode.FreeModeSelection"] = free.freeLock = Make ("freeLock");
		} else if (scene == "Levels") {
			LevelManager levels = Make ("LevelManager").AddComponent<LevelManager> ();
			// Sets fields level1 to level11 by reflection; lock image levelN blocks the next
			// level, so level1 guards Level02 and level11 guards Level12.
			for (int i = 1; i <= 11; i++) {
				GameObject lockImage = Make ("level" + i);
				typeof (LevelManager).GetField ("level" + i).SetValue (levels, lockImage);
				lockedBy ["LevelManager.Level" + (i + 1).ToString ("00")] = lockImage;
			}
		} else
			BuildLevel (scene);
	}

	static void BuildLevel (string scene)
	{
		GuiManager gui = Make ("GuiManager").AddComponent<GuiManager> ();
		gui.PausePanel = Make ("PausePanel", false);
		gui.levelcompletepanel = Make ("levelcompletepanel", false);
		gui.levelfail = Make ("levelfail", false);
		gui.timepanel = Make ("timepanel");
		gui.Timer = Make ("Timer").AddComponent<Text> ();
		gui.loading = Make ("loading", false);
		shownWith ["GuiManager.Next"] = shownWith ["GameManager.NextMission"] = gui.levelcompletepanel;
		// Free mode gets no GameManager, so it has no pause button or mission time.
		if (scene != "Level_FreeMode") {
			GameManager manager = Make ("GameManager").AddComponent<GameManager> ();
			manager.PausePanel = gui.PausePanel;
			manager.MissionFailed = gui.levelfail;
			manager.MissionComplete = gui.levelcompletepanel;
			manager.PauseBtn = Make ("PauseBtn");
			manager.time = 100;
		}
		Image health = Make ("HealthBar").AddComponent<Image> ();
		// Both cars share one health bar and the Player tag; only car1 starts active, so drive
		// finds car1.
		gui.car1 = Car ("car1", health, true);
		gui.car2 = Car ("car2", health, false);
		Transform[] points = new Transform[3];
		for (int i = 0; i < points.Length; i++) {
			// Checkpoints sit on the z axis at 20, 40 and 60.
			points [i] = Make ("CheckPoint" + (i + 1), true, 0, 20 * (i + 1)).transform;
			points [i].gameObject.AddComponent<Renderer> ();
		}
		CheckPoints arrow = Make ("arrow", true, 10, 0).AddComponent<CheckPoints> ();
		arrow.arrowScript = true;
		arrow.checkPoints = points;
		Make ("counter").AddComponent<CheckPoints> ().checkPoints = points;
		GameObject finish = Make ("FinishLine", true, 0, 80);
		// The trigger finish line is at z 80; contact within 2 units sends OnTriggerEnter to both
		// sides.
		finish.AddComponent<Collider> ().isTrigger = true;
		finish.AddComponent<FinishCollaider> ().MissionCompletePanel = gui.levelcompletepanel;
		finish.AddComponent<LevelComplete> ();
		Movement traffic = Make ("TrafficCar", true, 30, 40).AddComponent<Movement> ();
		traffic.gameObject.AddComponent<Collider> ();
		traffic.destination1 = Cube ("Cube1", 30);
		traffic.destination2 = Cube ("Cube2", 50);
	}

	static GameObject Car (string name, Image health, bool active)
	{
		GameObject car = Make (name, active);
		car.tag = "Player";
		car.AddComponent<Collider> ();
		car.AddComponent<collisionScript> ().HealthBar = health;
		return car;
	}

	static Transform Cube (string name, float z)
	{
		GameObject cube = Make (name, true, 30, z);
		// Each cube is tagged with its own name, so scripts can tell Cube1 from Cube2.
		cube.tag = name;
		cube.AddComponent<Collider> ().isTrigger = true;
		return cube.transform;
	}

	/// <summary>
	/// Components added to an object made inactive here get no Awake, because AddComponent sends
	/// Awake only to active objects.
	/// </summary>
	static GameObject Make (string name, bool active = true, float x = 0, float z = 0)
	{
		GameObject o = new GameObject (name);
		o.SetActive (active);
		o.transform.position = new Vector3 (x, 0, z);
		return o;
	}
}

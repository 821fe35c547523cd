// Stand-in for the Unity engine: the members the scripts and the start call, a frame loop,
// timers, a plain sphere test for contacts, scene loading and PlayerPrefs kept in a text file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.waits.Add (new Engine.Wait { by = this, method = methodName, left = time });
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (this, routine);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// This stub only sets the flag; Unity would call Awake on first activation and OnEnable or
		/// OnDisable on each change.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			if (activeSelf)
				Engine.Send (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject o in Engine.objects)
				if (o.activeSelf && o.tag == tag)
					return o;
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = System.Numerics.Quaternion.Identity;

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal List<Collider> touching = new List<Collider> ();
	}

	public class Collision
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator System.Numerics.Vector3 (Vector3 v)
		{
			return new System.Numerics.Vector3 (v.x, v.y, v.z);
		}

		public static implicit operator Vector3 (System.Numerics.Vector3 v)
		{
			return new Vector3 (v.X, v.Y, v.Z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return System.Numerics.Vector3.Subtract (a, b);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return System.Numerics.Vector3.Distance (a, b);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			System.Numerics.Vector3 way = target - current;
			float length = way.Length ();
			if (length <= maxDistanceDelta)
				return target;
			return (System.Numerics.Vector3)current + way / length * maxDistanceDelta;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static implicit operator System.Numerics.Quaternion (Quaternion q)
		{
			return new System.Numerics.Quaternion (q.x, q.y, q.z, q.w);
		}

		public static implicit operator Quaternion (System.Numerics.Quaternion q)
		{
			return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			float flat = MathF.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return System.Numerics.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (forward.x, forward.z), MathF.Atan2 (-forward.y, flat), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return System.Numerics.Quaternion.Slerp (a, b, Math.Clamp (t, 0, 1));
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static KeyCode held;

		public static bool GetKey (KeyCode key)
		{
			return key == held;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			int index = Array.FindIndex (Engine.scenes, scene => string.Equals (scene, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				Console.WriteLine ("Scene '" + name + "' couldn't be loaded: it is not in the build");
			else
				LoadLevel (index);
		}

		public static void LoadLevel (int index)
		{
			Engine.next = index;
		}

		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("[open] " + url);
		}

		/// <summary>
		/// Only raises the flag the host loop checks; Unity would close the player.
		/// </summary>
		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		/// <summary>
		/// Values are kept as key=value lines in the file named by PLAYERPREFS, or in
		/// playerprefs.txt, and hold ints only, unlike Unity's platform storage.
		/// </summary>
		static string Load ()
		{
			string path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
			if (path != loadedFrom) {
				values = new Dictionary<string, int> ();
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						string[] pair = line.Split ('=');
						values [pair [0]] = int.Parse (pair [1]);
					}
				loadedFrom = path;
			}
			return path;
		}

		public static int GetInt (string key)
		{
			Load ();
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			string path = Load ();
			if (values.ContainsKey (key) && values [key] == value)
				return;
			values [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (path, lines);
		}
	}

	// The host's side of the engine: the start hands it the scenes and drives its frames.
	public static class Engine
	{
		public static string[] scenes;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static int next = -1;
		internal static List<Wait> waits = new List<Wait> ();

		internal class Wait
		{
			public MonoBehaviour by;
			public string method;
			public IEnumerator routine;
			public float left;
		}

		public static bool loading { get { return next >= 0; } }

		public static void Frame (float seconds)
		{
			if (next >= 0) {
				objects.Clear ();
				waits.Clear ();
				Application.loadedLevel = next;
				Application.loadedLevelName = scenes [next];
				next = -1;
				build (Application.loadedLevelName);
			}
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour script in Scripts ())
				if (!script.started) {
					script.started = true;
					Send (script, "Start");
				}
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour script in Scripts ())
					Send (script, "FixedUpdate");
				Contacts ();
			}
			foreach (MonoBehaviour script in Scripts ())
				Send (script, "Update");
			foreach (Wait wait in waits.ToArray ()) {
				wait.left -= Time.deltaTime;
				if (wait.left > 0)
					continue;
				waits.Remove (wait);
				if (wait.routine == null)
					Send (wait.by, wait.method);
				else
					Step (wait.by, wait.routine);
			}
		}

		static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject o in objects)
				if (o.activeSelf)
					foreach (Component component in o.components)
						if (component is MonoBehaviour)
							scripts.Add ((MonoBehaviour)component);
			return scripts;
		}

		internal static void Step (MonoBehaviour by, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds seconds = routine.Current as WaitForSeconds;
				waits.Add (new Wait { by = by, routine = routine, left = seconds == null ? 0 : seconds.seconds });
			}
		}

		/// <summary>
		/// Any two active colliders within 2 units touch, whatever their shape and without a
		/// rigidbody, and no exit or stay messages follow, unlike Unity physics.
		/// </summary>
		static void Contacts ()
		{
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject o in objects) {
				Collider collider = o.GetComponent<Collider> ();
				if (collider != null)
					colliders.Add (collider);
			}
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					bool touch = a.gameObject.activeSelf && b.gameObject.activeSelf && Vector3.Distance (a.transform.position, b.transform.position) <= 2;
					if (!touch)
						a.touching.Remove (b);
					else if (!a.touching.Contains (b)) {
						a.touching.Add (b);
						Touch (a, b);
						Touch (b, a);
					}
				}
		}

		static void Touch (Collider self, Collider other)
		{
			foreach (Component component in self.gameObject.components.ToArray ())
				if (self.isTrigger || other.isTrigger)
					Send (component, "OnTriggerEnter", other);
				else
					Send (component, "OnCollisionEnter", new Collision ());
		}

		internal static void Send (Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}
}

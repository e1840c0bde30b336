// Stand-in for the Unity engine: the UnityEngine members that src/ uses, doing plain work in
// memory, and the host's part (Host) that builds a scene, runs its frames and holds keys. There is
// no renderer, no physics and no scene file here.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// An Object tests false when null, as the engine's objects do.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null);
		}

		// Looks over the components of the scene's active objects.
		public static Object FindObjectOfType (System.Type type)
		{
			foreach (GameObject o in GameObject.scene)
				if (o.active)
					foreach (Component c in o.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public bool active = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public static GameObject Find (string name)
		{
			return scene.Find (o => o.active && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate (float x, float y, float z)
		{
			eulerAngles = eulerAngles + new Vector3 (x, y, z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		// The camera that is rendering, while OnWillRenderObject runs.
		public static Camera current;
	}

	public class Animation : Behaviour
	{
		string clip;

		public void Play (string animation)
		{
			clip = animation;
		}

		public bool IsPlaying (string name)
		{
			return clip == name;
		}
	}

	public sealed class ExecuteInEditMode : System.Attribute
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

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public static class Mathf
	{
		public static float Floor (float f)
		{
			return (float)System.Math.Floor (f);
		}

		public static float Min (float a, float b)
		{
			return a < b ? a : b;
		}
	}

	public static class Time
	{
		// The frame's length times timeScale, set by the host at the start of each frame.
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		// Kept in memory for the run.
		static Dictionary<string, int> keys = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return keys.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			keys[key] = value;
		}

		public static void DeleteAll ()
		{
			keys.Clear ();
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// The host sets the scene's name when it builds a scene.
		public static string loadedLevelName = "";
		// Set by Quit: there is no player process to end.
		public static bool quitRequested;

		public static void LoadLevel (int index)
		{
			GameObject.scene.Clear ();
			loadedLevel = index;
		}

		public static void Quit ()
		{
			quitRequested = true;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// Each held key, with the frame in which it went down.
		internal static Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int> ();

		public static bool GetKeyDown (KeyCode key)
		{
			int frame;
			return held.TryGetValue (key, out frame) && frame == Host.frame;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		// Standard error stands for the player's log.
		public static void Log (object message)
		{
			System.Console.Error.WriteLine (message);
		}
	}

	/// <summary>
	/// The host's part: runs frames over the scene's objects (new GameObject builds the scene) and
	/// holds keys down.
	/// </summary>
	public static class Host
	{
		internal static int frame;

		/// <summary>
		/// One frame of the given seconds: Awake for new behaviours on active objects, Start before
		/// a behaviour's first Update, Update, then OnWillRenderObject once for each camera.
		/// </summary>
		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (Behaviour b in Live (false))
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
			foreach (Behaviour b in Live (true))
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (Behaviour b in Live (true))
				if (b.started)
					Call (b, "Update");
			foreach (Behaviour camera in Live (true))
				if (camera is Camera) {
					Camera.current = (Camera)camera;
					foreach (Behaviour b in Live (true))
						Call (b, "OnWillRenderObject");
				}
			Camera.current = null;
		}

		public static void Hold (KeyCode key)
		{
			if (!Input.held.ContainsKey (key))
				Input.held[key] = frame + 1;
		}

		public static void Release (KeyCode key)
		{
			Input.held.Remove (key);
		}

		static List<Behaviour> Live (bool enabledOnly)
		{
			List<Behaviour> live = new List<Behaviour> ();
			foreach (GameObject o in GameObject.scene.ToArray ())
				if (o.active)
					foreach (Component c in o.components)
						if (c is Behaviour && (((Behaviour)c).enabled || !enabledOnly))
							live.Add ((Behaviour)c);
			return live;
		}

		// The engine finds these methods by name, private ones too.
		static void Call (Behaviour b, string method)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null)
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Level16 imports this namespace and uses nothing from it; a namespace needs a type to exist.
	public interface ISocialPlatform
	{
	}
}

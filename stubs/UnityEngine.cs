// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement and the Android bridge
// AndroidJavaClass/AndroidJavaObject): only the members the game's scripts call, plus Engine, the
// frame loop that the host drives. Unity itself is not rebuilt; what a phone would show is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Runs the frames of the loaded scene: Awake/Start, physics, Update, Invoke and coroutines.</summary>
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject> ();
		public static List<string> printed = new List<string> ();
		public static bool quit;
		static Action<int> build;
		static int next = -1;
		static double now;
		static List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)> ();
		static List<(double due, IEnumerator routine)> routines = new List<(double, IEnumerator)> ();
		static List<(GameObject body, Collider trigger)> inside = new List<(GameObject, Collider)> ();

		/// <summary>A new launch of the app: prefs, time and ads as on a new phone, then scene 0.</summary>
		public static void Launch (Action<int> builder)
		{
			PlayerPrefs.prefs.Clear ();
			Time.timeScale = 1;
			Advertisements.Advertisement.gameId = null;
			Advertisements.Advertisement.next = Advertisements.ShowResult.Finished;
			admob.Admob.instance = null;
			printed.Clear ();
			quit = false;
			build = builder;
			Load (0);
		}

		public static void Print (string line)
		{
			Console.WriteLine (line);
			printed.Add (line);
		}

		public static void LoadAtEndOfFrame (int n)
		{
			next = n;
		}

		static void Load (int n)
		{
			next = -1;
			scene.Clear ();
			invokes.Clear ();
			routines.Clear ();
			inside.Clear ();
			Application.loadedLevel = n;
			Print ("scene " + n + " loaded");
			build (n);
		}

		static List<MonoBehaviour> Scripts ()
		{
			return scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		public static void Frame ()
		{
			var fresh = Scripts ().Where (s => !s.started).ToList ();
			foreach (var s in fresh.Where (s => !s.awoken)) {
				s.awoken = true;
				Call (s, "Awake");
			}
			foreach (var s in fresh) {
				s.started = true;
				Call (s, "Start");
			}
			if (Time.timeScale > 0)
				foreach (var (body, trigger) in inside.ToList ())
					if (trigger.gameObject.activeSelf && trigger.enabled)
						Send (body, "OnTriggerStay", trigger);
			foreach (var s in Scripts ().Where (s => s.started && s.enabled))
				Call (s, "Update");
			now += Time.deltaTime;
			foreach (var i in invokes.Where (i => i.due <= now + 1e-4).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (i);
				Call (i.target, i.method);
			}
			foreach (var r in routines.Where (r => r.due <= now + 1e-4).ToList ()) {
				routines.Remove (r);
				Step (r.routine);
			}
			if (next >= 0)
				Load (next);
		}

		/// <summary>Calls a script's method by name, private ones too, as Unity does.</summary>
		public static void Call (MonoBehaviour target, string method, params object[] args)
		{
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Print (e.InnerException.GetType ().Name + " in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		/// <summary>Calls the method on each script of the object.</summary>
		public static void Send (GameObject target, string method, object arg)
		{
			foreach (var s in target.components.OfType<MonoBehaviour> ().ToList ())
				Call (s, method, arg);
		}

		public static void Enter (GameObject body, Collider trigger)
		{
			inside.Add ((body, trigger));
		}

		public static void Leave (GameObject body)
		{
			foreach (var (b, trigger) in inside.Where (p => p.body == body).ToList ()) {
				inside.Remove ((b, trigger));
				Send (body, "OnTriggerExit", trigger);
			}
		}

		internal static void Invoke (MonoBehaviour target, string method, float delay)
		{
			invokes.Add ((now + delay, target, method));
		}

		internal static void Step (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((now + (routine.Current is WaitForSeconds w ? w.seconds : 0), routine));
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name, params Component[] attached)
		{
			this.name = name;
			transform = new Transform ();
			foreach (var c in attached.Prepend (transform)) {
				c.gameObject = this;
				components.Add (c);
			}
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value)
		{
			// Sets only the flag here; Unity also sends OnEnable or OnDisable to the object's
			// scripts.
			activeSelf = value;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			// Scenes here have no parents, so this returns only the object's own component; Unity
			// also searches the children.
			return GetComponent<T> ();
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.FirstOrDefault (g => g.activeSelf && g.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.scene.FirstOrDefault (g => g.activeSelf && g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string method, float delay)
		{
			Engine.Invoke (this, method, delay);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (routine);
		}

		public static void print (object message)
		{
			Engine.Print ("" + message);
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

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}

		public static bool operator == (Vector3 a, Vector3 b)
		{
			// Compares each coordinate exactly, unlike Unity, whose == also treats vectors a tiny
			// distance apart as equal.
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Vector3 v && v == this;
		}

		public override int GetHashCode ()
		{
			return (x, y, z).GetHashCode ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// A fixed 0.02 s frame scaled by timeScale, so a wait of N seconds runs N×50 frames; Unity
		/// uses the real frame time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only and cleared by Engine.Launch, unlike Unity, which keeps prefs
		/// between launches.
		/// </summary>
		internal static SortedDictionary<string, int> prefs = new SortedDictionary<string, int> ();

		public static int GetInt (string key)
		{
			return prefs.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (int index)
		{
			Engine.LoadAtEndOfFrame (index);
		}

		public static void OpenURL (string url)
		{
			Engine.Print ("open " + url);
		}

		public static void Quit ()
		{
			Engine.Print ("quit");
			// Only prints and sets Engine.quit, which ends the host's input loop; Unity closes the
			// player.
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material
	{
		public string name;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = new Material[0];
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Animator : Behaviour
	{
		public SortedDictionary<string, bool> parameters = new SortedDictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play ()
		{
			// Prints the object's name in place of playing a clip.
			Engine.Print ("sound " + gameObject.name);
		}
	}

	/// <summary>The Android bridge: keeps what is called on it, and prints the share sheet at startActivity.</summary>
	public class AndroidJavaObject
	{
		Dictionary<string, object[]> calls = new Dictionary<string, object[]> ();

		public AndroidJavaObject (string className)
		{
		}

		public T Call<T> (string method, params object[] args)
		{
			calls [method] = args;
			return (T)(object)this;
		}

		public void Call (string method, params object[] args)
		{
			var chooser = ((AndroidJavaObject)args [0]).calls ["createChooser"];
			var intent = ((AndroidJavaObject)chooser [0]).calls;
			Engine.Print (method + " \"" + chooser [1] + "\": " + intent ["setAction"] [0] + " " + intent ["setType"] [0] + " \"" + intent ["putExtra"] [1] + "\"");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static Dictionary<string, string> constants = new Dictionary<string, string> {
			{ "ACTION_SEND", "android.intent.action.SEND" },
			{ "EXTRA_TEXT", "android.intent.extra.TEXT" }
		};

		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T GetStatic<T> (string field)
		{
			return typeof (T) == typeof (string) ? (T)(object)constants [field] : (T)(object)new AndroidJavaObject (field);
		}

		public T CallStatic<T> (string method, params object[] args)
		{
			return new AndroidJavaObject (null).Call<T> (method, args);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene ()
		{
			return new Scene { buildIndex = Application.loadedLevel };
		}
	}
}

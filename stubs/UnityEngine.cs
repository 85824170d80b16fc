// Stand-in for the Unity engine, written for these scripts: the members they call, with the behaviour
// that Unity documents, and the Engine class through which a host loads scenes and runs frames.
// It renders, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
#pragma warning disable CS0660, CS0661
	public class Object {
		public string name;
		/// <summary>A destroyed object equals null, as in Unity.</summary>
		internal virtual bool Destroyed => false;

		/// <summary>
		/// Unity also accepts a component and keeps its object; in this stub anything but a
		/// GameObject fails the cast.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).kept = true;
		}

		/// <summary>
		/// Unity accepts any Object and destroys it after the current Update loop; this stub takes
		/// only GameObjects and hides and removes them at once.
		/// </summary>
		public static void Destroy (Object target) {
			((GameObject) target).SetActive (false);
			Engine.objects.Remove ((GameObject) target);
		}

		public static bool operator == (Object a, Object b) => a is null ? b is null || b.Destroyed : b is null ? a.Destroyed : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public class GameObject : Object {
		internal bool kept, active = true;
		readonly List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		internal override bool Destroyed => !Engine.objects.Contains (this);
		internal List<MonoBehaviour> Scripts => components.OfType<MonoBehaviour> ().ToList ();

		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));

		public Component AddComponent (Type type) {
			var component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (active) (component as MonoBehaviour)?.Wake ();
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SetActive (bool value) {
			active = value;
			if (value) Scripts.ForEach (m => m.Wake ());
			else Engine.routines.RemoveAll (r => r.owner.gameObject == this);
		}

		/// <summary>
		/// Unlike Unity, a path with slashes is not resolved; only an exact name matches.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.active && o.name == name);

		/// <summary>
		/// A method that no script has is skipped silently, whereas Unity's SendMessage reports an
		/// error by default when nothing receives it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			Scripts.ForEach (m => m.Call (methodName, value));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Destroyed => gameObject.Destroyed;
		/// <summary>
		/// Unity throws MissingReferenceException; this stub throws InvalidOperationException
		/// carrying that name in its message.
		/// </summary>
		public T GetComponent<T> () => Destroyed ? throw new InvalidOperationException ("MissingReferenceException: " + GetType ().Name + " of " + gameObject.name + " has been destroyed") : gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal bool Live => enabled && gameObject.active;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// Returns nothing, where Unity returns a Coroutine; any yielded value other than
		/// WaitForSeconds resumes next frame, whereas Unity also honours WaitForEndOfFrame and
		/// other yield instructions.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (this, routine);
		}

		internal void Wake () {
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
		}

		internal void Call (string method, params object[] args) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider : Component {
	}

	public class Sprite : Object {
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) => MathF.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta) return target;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}

		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public class AudioListener {
		public static float volume = 1;
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>Kept as key=value lines in a file of the working folder: read at first use, written by Save and at quit.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		internal static Dictionary<string, int> prefs;
		static Dictionary<string, int> Prefs => prefs ??= File.Exists (file) ? File.ReadLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();

		public static int GetInt (string key) => Prefs.GetValueOrDefault (key);

		public static void SetInt (string key, int value) {
			Prefs[key] = value;
		}

		public static bool HasKey (string key) => Prefs.ContainsKey (key);

		public static void DeleteAll () {
			Prefs.Clear ();
		}

		public static void Save () {
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene loads when the next frame begins.</summary>
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Engine.scenes.FindIndex (s => s.name == name));
		}

		public static void Quit () {
			Engine.quit = true;
			PlayerPrefs.Save ();
		}

		/// <summary>
		/// Prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine (url);
		}
	}

	/// <summary>For the host, not part of Unity: the build list of scenes, the loaded objects and the frame loop.</summary>
	public static class Engine {
		public static List<(string name, Action make)> scenes = new List<(string, Action)> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static int? pending;
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, double until)> routines = new List<(MonoBehaviour, IEnumerator, int, double)> ();
		static int frame;
		static double time;

		/// <summary>Starts the game afresh: nothing loaded, prefs read again, scene 0 loaded in a first frame.</summary>
		public static void Start () {
			objects.Clear ();
			routines.Clear ();
			PlayerPrefs.prefs = null;
			quit = false;
			Time.timeScale = AudioListener.volume = 1;
			Application.LoadLevel (0);
			Frame (0);
		}

		public static void Frame (float seconds) {
			if (pending is int index) {
				pending = null;
				objects.RemoveAll (o => !o.kept);
				routines.RemoveAll (r => !r.owner.gameObject.kept);
				Application.loadedLevel = index;
				scenes[index].make ();
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			var scripts = objects.SelectMany (o => o.Scripts).ToList ();
			foreach (var m in scripts.Where (m => !m.started && m.Live)) {
				m.started = true;
				m.Call ("Start");
			}
			foreach (var m in scripts.Where (m => m.started && m.Live)) m.Call ("Update");
			// A routine resumes in a later frame, once game time has reached its WaitForSeconds (within float rounding).
			foreach (var r in routines.Where (r => r.frame < frame && r.until <= time + 1e-4).ToList ())
				if (routines.Remove (r)) Step (r.owner, r.routine);
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add ((owner, routine, frame, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick;
		public Image image => GetComponent<Image> ();
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

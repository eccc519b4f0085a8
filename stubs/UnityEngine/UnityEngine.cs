// Stand-in for the Unity engine: a plain scene of objects and components, with only the members that
// the farm's scripts and the example call. The host (example/) builds the scene and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Destruction takes effect at once here, so the object is gone for the rest of the frame;
		/// Unity delays it until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform) {
					Destroy (child.gameObject);
				}
				go.transform.parent = null;
				go.components.ForEach (c => c.destroyed = true);
				GameObject.all.Remove (go);
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Live objects of type T in the order they were made; game objects only when active in the hierarchy.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.all.Where (go => go.activeInHierarchy)
				.SelectMany (go => new Object[] { go }.Concat (go.components)).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			all.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				Enable ();
			}
		}

		void Enable () {
			foreach (Component c in components.ToArray ()) {
				c.Call ("OnEnable");
			}
			foreach (Transform child in transform) {
				if (child.gameObject.activeSelf) {
					child.gameObject.Enable ();
				}
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			// Here Awake runs at once even on an object that is inactive in the hierarchy, and
			// Enable never calls it. Unity defers Awake on an inactive object until the object is
			// first activated.
			c.Call ("Awake");
			if (activeInHierarchy) {
				c.Call ("OnEnable");
			}
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Calls the named method on every component of this object that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			// A method name that no component has is silently ignored here, whereas Unity's
			// SendMessage, with its default options, logs an error when nothing receives it.
			foreach (Component c in components.ToArray ()) {
				if (!c.destroyed) {
					c.Call (methodName, value);
				}
			}
		}

		/// <summary>
		/// The first active object whose name, or path of names joined by '/', ends as given.
		/// </summary>
		public static GameObject Find (string name) {
			return all.FirstOrDefault (go => go.activeInHierarchy && ("/" + go.transform.Path ()).EndsWith ("/" + name));
		}
	}

	public class Component : Object {
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		// The engine calls a script's messages by name, whatever their access.
		internal void Call (string methodName, object value = null) {
			for (Type type = GetType (); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == (value == null ? 0 : 1));
				if (method != null) {
					object[] args = value == null ? null : new object[] { Convert.ChangeType (value, method.GetParameters ()[0].ParameterType, CultureInfo.InvariantCulture) };
					method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			// Only parent offsets are added here; Unity's position also applies the parents'
			// rotation and scale.
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}

		internal string Path () {
			return parent == null ? name : parent.Path () + "/" + name;
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Debug.Log (message);
		}

		// Runs the coroutine through at once; waits are not kept.
		public void StartCoroutine (IEnumerator routine) {
			// A yielded IEnumerator is not run here, whereas Unity runs it as a nested coroutine.
			while (routine.MoveNext ()) {
			}
		}
	}

	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class AudioSource : Component {
		public bool mute;
	}

	public class Camera : Component {
		public static Camera main {
			get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (); }
		}

		// Screen and world share one plane here.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public struct Vector2 {
		public float x, y;

		public static readonly Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			// Only x and y are printed here; Unity's Vector3.ToString also prints z.
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color black { get { return new Color (0, 0, 0); } }
	}

	/// <summary>
	/// Only three keys exist here, so a key command with any other name is reported unknown;
	/// Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { Home, Escape, Menu }

	public static class Input {
		// Set by the host for the frame it runs.
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		// Those already held in the frame before.
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key) && !held.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}
	}

	public struct RaycastHit2D {
	}

	public static class Physics2D {
		// No physics here: nothing is hit.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D ();
		}
	}

	/// <summary>
	/// Kept as a device keeps them: Save writes them to a file in the working folder, read back on first use.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					if (File.Exists (file)) {
						foreach (string[] line in File.ReadAllLines (file).Select (l => l.Split ('\t'))) {
							prefs[line[0]] = line[1] == "i" ? int.Parse (line[2]) : line[1] == "f" ? float.Parse (line[2], CultureInfo.InvariantCulture) : (object)line[2];
						}
					}
				}
				return prefs;
			}
		}

		public static void SetString (string key, string value) { Prefs[key] = value; }
		public static void SetInt (string key, int value) { Prefs[key] = value; }
		public static void SetFloat (string key, float value) { Prefs[key] = value; }

		public static string GetString (string key) { return Get (key, ""); }
		public static int GetInt (string key) { return Get (key, 0); }
		public static float GetFloat (string key) { return Get (key, 0f); }

		static T Get<T> (string key, T defaultValue) {
			object value;
			return Prefs.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static void Save () {
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + string.Format (CultureInfo.InvariantCulture, "{0}", p.Value)));
		}

		public static void DeleteAll () {
			Prefs.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		// Set by the host: builds scene n.
		public static Action<int> buildScene;

		public static void LoadLevel (int index) {
			foreach (GameObject go in GameObject.all.Where (go => go.transform.parent == null).ToArray ()) {
				Object.Destroy (go);
			}
			buildScene (index);
		}

		/// <summary>
		/// One frame: Start for each component not yet started, then Update, on active objects.
		/// </summary>
		public static void RunFrame () {
			foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (!c.started && Live (c)) {
					c.started = true;
					c.Call ("Start");
				}
			}
			foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (c.started && Live (c)) {
					c.Call ("Update");
				}
			}
			Input.held = new HashSet<KeyCode> (Input.keys);
		}

		// Not destroyed nor turned off by an earlier call in this frame.
		static bool Live (Component c) {
			return !c.destroyed && c.gameObject.activeInHierarchy;
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}

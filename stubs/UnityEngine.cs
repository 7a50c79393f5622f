// A plain stand-in for the Unity engine, written from the scripts' calls in src/: only the members they use,
// plus what the console player needs to build scenes and run frames. It keeps a scene's objects, runs their
// messages in a frame loop at a fixed step, moves Rigidbody2Ds, reports box overlaps and runs coroutines.
// It draws nothing and plays no sound: AudioSource.Play prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

#pragma warning disable 660, 661
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float f) { return new Vector2 (a.x * f, a.y * f); }
		// Equal within a small tolerance, as float positions seldom match exactly.
		public static bool operator == (Vector2 a, Vector2 b) { return Math.Abs (a.x - b.x) < 1e-3f && Math.Abs (a.y - b.y) < 1e-3f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float s = (float) Math.Sin (angle * Math.PI / 360);
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float) Math.Cos (angle * Math.PI / 360) };
		}
	}

	public class Object {
		public string name;

		// Clones a prefab, each component with its field values, into the scene.
		public static Object Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			foreach (var c in original.components) {
				c.CloneTo (clone);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag in this stub; Unity throws when a tag that is not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		// A new object joins the scene; a prefab is taken out of it by the one who builds it.
		public GameObject (string name, params Type[] types) {
			this.name = name;
			SceneManager.objects.Add (this);
			foreach (var t in types) {
				AddComponent (t);
			}
		}

		public Transform transform { get { return GetComponent<Transform> () ?? AddComponent<Transform> (); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T AddComponent<T> () where T : Component { return (T) AddComponent (typeof (T)); }

		/// <summary>
		/// Awake and Start wait for the next Wake in Build or Frame here, whereas Unity calls Awake
		/// on an active object during AddComponent and Instantiate.
		/// </summary>
		public Component AddComponent (Type type) {
			var c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal void CloneTo (GameObject g) {
			var c = (Component) MemberwiseClone ();
			c.gameObject = g;
			g.components.Add (c);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool woke, started;
		public void StartCoroutine (IEnumerator routine) { SceneManager.Run (routine); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		/// <summary>
		/// Translate moves in world space here and ignores rotation; Unity's default translates in
		/// the object's own space.
		/// </summary>
		public void Translate (Vector3 translation) { position = position + translation; }
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition { get { return position; } set { position = value; } }
	}

	/// <summary>
	/// This body has no gravity, mass or collision response and only moves by its velocity in Step.
	/// A default Unity Rigidbody2D falls and is pushed apart from other bodies.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public Vector2 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition (Vector2 position) { this.position = position; }
	}

	// A box around its object.
	public class Collider2D : Component {
		/// <summary>
		/// Unity's Collider2D is abstract and has no size; this stub treats every collider as a
		/// box.
		/// </summary>
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;
		public bool isTrigger;

		internal bool Touches (Collider2D other) {
			Vector2 a = (Vector2) transform.position + offset, b = (Vector2) other.transform.position + other.offset;
			return Math.Abs (a.x - b.x) * 2 < size.x + other.size.x && Math.Abs (a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Animator : Behaviour {
		public string trigger;
		public void SetTrigger (string name) { trigger = name; }
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		public void Play () { Console.WriteLine ("sound: " + gameObject.name + " pitch " + pitch); }
	}

	public enum KeyCode { Space, Escape, R, Mouse0 }

	// The keys held this frame, set by the frame loop, and those held the frame before.
	public static class Input {
		public static KeyCode[] held = { }, last = { };
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return GetKey (key) && !last.Contains (key); }
		public static bool GetMouseButton (int button) { return GetKey (KeyCode.Mouse0 + button); }
	}

	// Ints kept in a plain text file, one "key=value" a line.
	public static class PlayerPrefs {
		public static string path = "prefs.txt";

		static Dictionary<string, int> Read () {
			var prefs = new Dictionary<string, int> ();
			foreach (var line in File.Exists (path) ? File.ReadAllLines (path) : new string[0]) {
				int i = line.LastIndexOf ('=');
				prefs[line.Substring (0, i)] = int.Parse (line.Substring (i + 1));
			}
			return prefs;
		}

		public static int GetInt (string key) { int value; Read ().TryGetValue (key, out value); return value; }
		public static bool HasKey (string key) { return Read ().ContainsKey (key); }
		public static void DeleteAll () { File.Delete (path); }

		public static void SetInt (string key, int value) {
			var prefs = Read ();
			prefs[key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Random {
		static System.Random generator = new System.Random ();
		public static float value { get { return (float) generator.NextDouble (); } }
		public static float Range (float min, float max) { return min + (max - min) * value; }
	}

	public static class Application {
		public static bool quit;
		public static void Quit () { quit = true; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	// Holds the scene and runs its frames.
	public static class SceneManager {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static Scene active;
		static int next = -1;
		static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		public static Scene GetActiveScene () { return active; }
		public static void LoadScene (int sceneBuildIndex) { next = sceneBuildIndex; }

		// Drops the scene and builds another with its registered builder, then wakes and starts it.
		public static void Build (int sceneBuildIndex) {
			objects.Clear ();
			routines.Clear ();
			contacts.Clear ();
			next = -1;
			active.buildIndex = sceneBuildIndex;
			builders[sceneBuildIndex] ();
			Wake ();
		}

		/// <summary>
		/// Each frame runs FixedUpdate and Update exactly once with the fixed 0.02 step. Unity can
		/// run FixedUpdate zero or several times per frame, and its deltaTime varies.
		/// </summary>
		public static void Frame (params KeyCode[] keys) {
			Input.held = keys;
			Time.time += Time.deltaTime;
			Wake ();
			Send (Behaviours (), "FixedUpdate");
			Step ();
			Send (Behaviours (), "Update");
			// A routine that yielded anything but WaitForSeconds during this frame's Start or
			// Update is due at the current time, so here it resumes later in the same frame; Unity
			// resumes it on the next frame.
			var due = routines.FindAll (r => r.at <= Time.time);
			routines.RemoveAll (due.Contains);
			foreach (var r in due) {
				Run (r.routine);
			}
			Input.last = keys;
			if (next >= 0) {
				Build (next);
			}
		}

		internal static void Run (IEnumerator routine) {
			if (routine.MoveNext ()) {
				var wait = routine.Current as WaitForSeconds;
				routines.Add ((routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours (bool all = false, params GameObject[] gs) {
			return (gs.Length > 0 ? gs : objects.ToArray ()).Where (g => g.activeSelf).SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => all || b.enabled);
		}

		static void Send (IEnumerable<MonoBehaviour> behaviours, string message, params object[] args) {
			foreach (var b in behaviours) {
				Call (b, message, args);
			}
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			var m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (b, args);
			}
		}

		static void Wake () {
			foreach (var b in Behaviours (true).Where (b => !b.woke)) {
				b.woke = true;
				Call (b, "Awake");
			}
			foreach (var b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
		}

		// Moves each body by its velocity, then tells both objects of each pair of boxes that began to overlap.
		static void Step () {
			var live = objects.Where (g => g.activeSelf).ToArray ();
			foreach (var rb in live.SelectMany (g => g.GetComponents<Rigidbody2D> ())) {
				rb.position = rb.position + rb.velocity * Time.deltaTime;
			}
			var colliders = live.SelectMany (g => g.GetComponents<Collider2D> ()).ToArray ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody2D> () == null && b.GetComponent<Rigidbody2D> () == null || !a.Touches (b)) {
						continue;
					}
					now.Add ((a, b));
					if (contacts.Contains ((a, b))) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						Send (Behaviours (false, a.gameObject), "OnTriggerEnter2D", b);
						Send (Behaviours (false, b.gameObject), "OnTriggerEnter2D", a);
					} else {
						Send (Behaviours (false, a.gameObject), "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Send (Behaviours (false, b.gameObject), "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			contacts = now;
		}
	}
}

// A plain stand-in for the Unity engine, with only what GOALBALL's scripts, example and tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Runs the whole routine at once, ignoring what it yields, unlike Unity, which resumes a
		/// coroutine step by step on later frames.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) {}
		}
	}

	public class GameObject {
		public string name;
		public string tag;
		public Transform transform = new Transform ();
		public bool activeSelf = true;
		public bool started;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return default (T);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public void SendMessage (string method, object value = null) {
			foreach (Component c in components) {
				MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			GameObject[] now = objects.ToArray ();
			foreach (GameObject o in now) {
				if (!o.activeSelf) continue;
				if (!o.started) o.SendMessage ("Start");
				o.started = true;
				o.SendMessage ("Update");
			}
			foreach (GameObject o in now) {
				if (!o.activeSelf || o.GetComponent<Rigidbody2D> () == null) continue;
				foreach (GameObject other in now) {
					Collider2D box = other.GetComponent<Collider2D> ();
					if (box == null || !other.activeSelf) continue;
					Vector3 d = o.transform.position + -other.transform.position;
					if (Mathf.Abs (d.x) * 2 > box.size.x || Mathf.Abs (d.y) * 2 > box.size.y) continue;
					// Sent on every frame the centres overlap, unlike Unity, which sends an enter
					// message once when contact begins. The moving object needs no Collider2D of
					// its own here.
					if (box.isTrigger) o.SendMessage ("OnTriggerEnter2D", box);
					else o.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
				}
			}
		}
	}

	public class Transform {
		public Vector3 position;

		public void Translate (Vector3 translation) {
			position = position + translation;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 down { get { return new Vector2 (0, -1); } }
		public static Vector2 left { get { return new Vector2 (-1, 0); } }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y); }
	}

	/// <summary>
	/// Has no z component, unlike Unity's Vector3.
	/// </summary>
	public struct Vector3 {
		public float x, y;
		public Vector3 (float x, float y) { this.x = x; this.y = y; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y); }
	}

	public struct Touch {}

	public class Rigidbody2D : Component {
		// No physics dynamics: the ball's own Translate moves it.
		public void AddForce (Vector2 force) {}
	}

	public class Collider2D : Component {
		public Vector2 size;
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource {
		// No audio device: the clip's name is printed.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static string persistentDataPath { get { return System.IO.Path.GetTempPath ().TrimEnd ('/'); } }

		// Unloads the scene; the example builds the named one.
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Engine.objects.Clear ();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}

namespace UnityEngine.Sprites {
	// Only so that the namespace MenuO.cs names exists.
	public static class DataUtility {}
}

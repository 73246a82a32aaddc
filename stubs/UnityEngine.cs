// Stand-in for the Unity engine: not Unity, only the members that src/ calls, plus the little
// that the host's part (example/, tests/) needs to play the engine: Engine.Frame runs one frame,
// Engine.Clear empties the scene, SendMessage plays triggers and touches, Input and Screen are set
// by hand. There is no rendering, physics or scene file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Run (routine);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type) {
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		// This object's components first, then each child's, depth first in order.
		public T[] GetComponentsInChildren<T> () {
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		// Calls the method on every component that has it, private ones included, as Unity does.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToList ()) {
				Engine.Call (c, methodName, value);
			}
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		// Only y, the turn about the vertical axis, is used.
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}

		public Vector3 forward {
			get {
				float a = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3 ((float)Math.Sin (a), 0, (float)Math.Cos (a));
			}
		}

		public Vector3 right {
			get {
				float a = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3 ((float)Math.Cos (a), 0, -(float)Math.Sin (a));
			}
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 d = point - position;
			return new Vector3 (Vector3.Dot (d, right), d.y, Vector3.Dot (d, forward));
		}

		// Turns about a vertical axis through point; the axis is taken to be up.
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			float a = angle * Mathf.Deg2Rad;
			Vector3 d = position - point;
			position = point + new Vector3 (d.x * (float)Math.Cos (a) + d.z * (float)Math.Sin (a), d.y, d.z * (float)Math.Cos (a) - d.x * (float)Math.Sin (a));
			eulerAngles.y += angle;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static int CeilToInt (float f) {
			return (int)Math.Ceiling (f);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int v;
			return values.TryGetValue (key, out v) ? v : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	// Scenes are not written: loading one only records its name.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}

		public static void LoadLevelAsync (string name) {
			LoadLevel (name);
		}
	}

	// Set by the host for one frame; Engine.Frame clears the release.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseReleased;

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && mouseReleased;
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return Engine.objects.Where (o => o.activeSelf && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		// Orthographic: one screen pixel is one world unit, the screen's centre on the camera.
		public Ray ScreenPointToRay (Vector3 pos) {
			Vector3 origin = transform.position + transform.right * (pos.x - Screen.width / 2f) + Vector3.up * (pos.y - Screen.height / 2f);
			return new Ray (origin, transform.forward);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class WheelCollider : Collider {
		public float brakeTorque;
	}

	public static class Physics {
		// The nearest sphere on an active object that the ray meets within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (SphereCollider s in Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<SphereCollider> ()) {
				Vector3 oc = ray.origin - s.transform.position;
				float b = Vector3.Dot (oc, ray.direction);
				float disc = b * b - Vector3.Dot (oc, oc) + s.radius * s.radius;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt (disc);
				if (t < 0) t = -b + (float)Math.Sqrt (disc);
				if (t >= 0 && t <= nearest) {
					nearest = t;
					hitInfo.collider = s;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			bool v;
			return bools.TryGetValue (name, out v) && v;
		}
	}

	public class Font : Object {
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Stand-in only: the frame loop and the scene's objects.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>> ();
		static double now;

		// One frame of the given seconds: Start once for each new enabled behaviour on an active
		// object, then Update, the coroutines, LateUpdate and OnGUI.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Live ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Live ()) if (b.started) Call (b, "Update", null);
			foreach (KeyValuePair<IEnumerator, double> r in routines.ToList ()) {
				if (now >= r.Value) {
					routines.Remove (r);
					Run (r.Key);
				}
			}
			foreach (MonoBehaviour b in Live ()) if (b.started) Call (b, "LateUpdate", null);
			foreach (MonoBehaviour b in Live ()) if (b.started) Call (b, "OnGUI", null);
			Input.mouseReleased = false;
		}

		// Empties the scene before the host builds the next one.
		public static void Clear () {
			objects.Clear ();
			routines.Clear ();
			Time.timeScale = 1;
		}

		static List<MonoBehaviour> Live () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}

		// Runs a coroutine up to its next yield; a WaitForSeconds holds it for that much scaled time.
		internal static void Run (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds w = routine.Current as WaitForSeconds;
				routines.Add (new KeyValuePair<IEnumerator, double> (routine, now + (w != null ? w.seconds : 0)));
			}
		}

		internal static void Call (Component c, string method, object value) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new object[] { value }, null);
		}
	}
}

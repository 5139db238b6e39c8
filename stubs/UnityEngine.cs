// Plain stand-in for the Unity engine, not the engine itself: only the types and members that the
// scripts, the replacements, the example and the tests call. Nothing is drawn; Engine.cs plays the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// A component leaves its object, an object leaves the scene; destroyed behaviours get OnDisable.
		/// </summary>
		public static void Destroy (Object obj) {
			// Unlike Unity, which destroys at the end of the frame and also sends OnDestroy, this
			// stub removes the object at once and sends only OnDisable.
			if (obj == null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				Engine.objects.Remove (go);
				foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour> ()) Engine.Call (behaviour, "OnDisable", null);
				foreach (Component component in go.components) component.destroyed = true;
				go.components.Clear ();
			} else {
				Component component = (Component)obj;
				if (component is MonoBehaviour) Engine.Call ((MonoBehaviour)component, "OnDisable", null);
				component.gameObject.components.Remove (component);
			}
			obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag that is not defined in the project
		/// is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name);
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public T [] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (System.Type componentType) {
			// Unity calls Awake on a new behaviour inside AddComponent; this stub calls none, and
			// Start comes only with the next Engine.Step.
			Component component = (Component)System.Activator.CreateInstance (componentType);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the method on every behaviour that has it, with the value where it takes one parameter.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				received |= Engine.Call (behaviour, methodName, value);
			if (!received) Debug.Log ("SendMessage " + methodName + " has no receiver");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.jobs.Add (new Engine.Job { owner = this, method = methodName, due = Time.time + time });
		}

		/// <summary>
		/// Runs the routine at once up to its first yield; Engine resumes it when its wait is over.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Job { owner = this, routine = routine });
			return new Coroutine ();
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;
		List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public void SetParent (Transform newParent) {
			if (parent != null) parent.children.Remove (this);
			parent = newParent;
			if (parent != null) parent.children.Add (this);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Vector3 position {
			// Only the parent's position is added here; Unity also applies the parent's rotation
			// and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate (Vector3 eulers) {
			localRotation.eulerAngles += eulers;
		}

		public void Translate (Vector3 translation) {
			localPosition += translation;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return string.Format ("({0:0.###}, {1:0.###})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override string ToString () {
			return string.Format ("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	/// <summary>
	/// Keeps the three Euler angles as they are given, so a turn of -1080 degrees stays -1080.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Time {
		public static float time { get { return Engine.frame * deltaTime; } }
		/// <summary>
		/// Fixed here, so Time.time is frames times 0.02; in Unity deltaTime varies from frame to
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Mathf {
		public static float Repeat (float t, float length) {
			return t - (float)System.Math.Floor (t / length) * length;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Application {
		static string [] buildOrder = { "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Scene7" };
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel (string name) {
			Engine.Clear ();
			loadedLevelName = name;
			loadedLevel = System.Array.IndexOf (buildOrder, name);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, as no clip is played; in Unity it turns false when a
		/// non-looping clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Renderer : Component {
		public Material sharedMaterial = new Material ();
		public int sortingOrder;
	}

	public class Material {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string name) {
			Vector2 offset;
			offsets.TryGetValue (name, out offset);
			return offset;
		}

		public void SetTextureOffset (string name, Vector2 offset) {
			offsets [name] = offset;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	/// <summary>
	/// The stand-in's screen is measured in world units, so a screen point is its world point.
	/// </summary>
	public class Camera {
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
	}
}

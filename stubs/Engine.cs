// Part of the plain stand-in for the Unity engine: the frame driver that plays what Unity would play
// (Start, the mouse, Update, triggers, Invoke and coroutines) on a fixed 0.02 s frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Job> jobs = new List<Job> ();
		internal static int frame;
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();
		static GameObject held;

		/// <summary>
		/// A due Invoke (method) or a waiting coroutine (routine) of its owner.
		/// </summary>
		internal class Job {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		/// <summary>
		/// Plays one frame.
		/// </summary>
		public static void Step () {
			foreach (MonoBehaviour behaviour in Behaviours (objects.ToArray ())) {
				if (behaviour.started) continue;
				behaviour.started = true;
				Call (behaviour, "Start", null);
			}
			if (held != null) foreach (MonoBehaviour behaviour in Behaviours (held)) Call (behaviour, "OnMouseDrag", null);
			foreach (MonoBehaviour behaviour in Behaviours (objects.ToArray ()))
				if (behaviour.started && behaviour.enabled) Call (behaviour, "Update", null);
			Triggers ();
			foreach (Job job in jobs.FindAll (j => j.due <= Time.time + 0.001f)) {
				jobs.Remove (job);
				if (job.owner.destroyed) continue;
				if (job.routine != null) Resume (job);
				else Call (job.owner, job.method, null);
			}
			frame++;
		}

		public static void Run (float seconds) {
			for (int i = 0; i < System.Math.Round (seconds / Time.deltaTime); i++) Step ();
		}

		/// <summary>
		/// Sends OnMouseDown to the nearest object whose collider holds the point, and holds it.
		/// </summary>
		public static void Press (Vector3 point) {
			Input.mousePosition = point;
			held = null;
			float nearest = float.MaxValue;
			foreach (GameObject go in objects) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				Vector3 offset = go.transform.position - point;
				float distance = offset.x * offset.x + offset.y * offset.y;
				if (box != null && Overlap (go.transform.position, box.size, point, Vector3.zero) && distance < nearest) {
					nearest = distance;
					held = go;
				}
			}
			if (held != null) foreach (MonoBehaviour behaviour in Behaviours (held)) Call (behaviour, "OnMouseDown", null);
		}

		public static void Move (Vector3 point) {
			Input.mousePosition = point;
		}

		public static void Release () {
			if (held != null) foreach (MonoBehaviour behaviour in Behaviours (held)) Call (behaviour, "OnMouseUp", null);
			held = null;
		}

		internal static void Clear () {
			foreach (GameObject go in objects.ToArray ()) Object.Destroy (go);
			jobs.Clear ();
			touching.Clear ();
			held = null;
		}

		/// <summary>
		/// Calls the named method of any visibility on the behaviour's class or a base class, with the
		/// value where it takes one parameter; one that returns IEnumerator runs as a coroutine.
		/// </summary>
		internal static bool Call (MonoBehaviour behaviour, string name, object value) {
			if (behaviour.destroyed) return false;
			const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			for (System.Type type = behaviour.GetType (); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod (name, any);
				if (method == null) continue;
				object [] args = method.GetParameters ().Length == 1 ? new [] { value } : null;
				IEnumerator routine = method.Invoke (method.IsStatic ? null : behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
				if (routine != null) behaviour.StartCoroutine (routine);
				return true;
			}
			return false;
		}

		internal static void Resume (Job job) {
			if (!job.routine.MoveNext ()) return;
			WaitForSeconds wait = job.routine.Current as WaitForSeconds;
			job.due = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
			jobs.Add (job);
		}

		static MonoBehaviour [] Behaviours (params GameObject [] gos) {
			return gos.SelectMany (go => go.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		static bool Overlap (Vector3 a, Vector3 aSize, Vector3 b, Vector3 bSize) {
			return System.Math.Abs (a.x - b.x) < (aSize.x + bSize.x) / 2 && System.Math.Abs (a.y - b.y) < (aSize.y + bSize.y) / 2;
		}

		/// <summary>
		/// Two objects whose first colliders overlap, one of them a trigger: OnTriggerEnter on the first
		/// frame, then OnTriggerStay, to every behaviour of each with the other's collider.
		/// </summary>
		static void Triggers () {
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)> ();
			GameObject [] live = objects.ToArray ();
			for (int i = 0; i < live.Length; i++) {
				for (int j = i + 1; j < live.Length; j++) {
					BoxCollider a = live [i].GetComponent<BoxCollider> (), b = live [j].GetComponent<BoxCollider> ();
					if (a == null || b == null || !(a.isTrigger || b.isTrigger)) continue;
					if (!Overlap (live [i].transform.position, a.size, live [j].transform.position, b.size)) continue;
					now.Add ((a, b));
					string message = touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					foreach (MonoBehaviour behaviour in Behaviours (live [i])) Call (behaviour, message, b);
					foreach (MonoBehaviour behaviour in Behaviours (live [j])) Call (behaviour, message, a);
				}
			}
			touching = now;
		}
	}
}

// The host's part, as a scene file would hold it: after Application.LoadLevel it makes the objects
// that the scripts look up, and it taps and drags through Engine as a player would.
using System.Linq;
using UnityEngine;

public static class Host {

	static string [] sounds = new [] { "hammersound", "drillsound", "task3", "task4" }.Concat (Enumerable.Range (1, 14).Select (i => "random" + i)).ToArray ();

	/// <summary>
	/// Makes a named object with its tag, place, parent and components.
	/// </summary>
	public static GameObject Make (string name, string tag, float x, float y, GameObject parent, params System.Type [] parts) {
		GameObject go = new GameObject (name);
		go.tag = tag ?? "Untagged";
		if (parent != null) go.transform.SetParent (parent.transform);
		go.transform.localPosition = new Vector3 (x, y, 0f);
		foreach (System.Type part in parts) go.AddComponent (part);
		return go;
	}

	/// <summary>
	/// random1..random14 and the other sounds, the end particles, and the scene's own object.
	/// </summary>
	public static GameObject Common (string scene, System.Type controller) {
		foreach (string sound in sounds)
			Make (sound, null, 0f, 0f, null, typeof (AudioSource));
		Make ("endparticles3", null, 0f, 0f, null, typeof (ParticleSystem));
		Make ("endparticles4", null, 0f, 0f, null, typeof (ParticleSystem));
		return Make (scene, null, 0f, 0f, null, controller);
	}

	/// <summary>
	/// A target with a collider and a sprite, its hint arrow as its first child.
	/// </summary>
	public static GameObject Target (string name, string tag, float x, float y) {
		GameObject target = Make (name, tag, x, y, null, typeof (BoxCollider), typeof (tk2dSprite));
		Make (name + "arrow", null, 0f, 0.8f, target, typeof (DownArrowEffect));
		return target;
	}

	public static tk2dButton Button (string name, float x, float y, string scene, string message, object value) {
		tk2dButton button = Make (name, null, x, y, null, typeof (BoxCollider), typeof (tk2dSprite), typeof (tk2dButton)).GetComponent<tk2dButton> ();
		button.targetObject = GameObject.Find (scene);
		button.messageName = message;
		button.messageValue = value;
		return button;
	}

	public static void Tap (string name) {
		Engine.Press (GameObject.Find (name).transform.position);
		Engine.Release ();
	}

	public static void Drag (string name, string target) {
		Drag (name, GameObject.Find (target).transform.position);
	}

	public static void Drag (string name, Vector3 point) {
		Engine.Press (GameObject.Find (name).transform.position);
		Engine.Move (point);
		Engine.Step ();
		Engine.Release ();
	}

	/// <summary>
	/// The sounds playing now, stopped so that the next call tells only what plays after it.
	/// </summary>
	public static string Heard () {
		AudioSource [] playing = sounds.Select (GameObject.Find).Where (go => go != null).Select (go => go.GetComponent<AudioSource> ()).Where (s => s.isPlaying).ToArray ();
		foreach (AudioSource sound in playing) sound.Stop ();
		return string.Join (", ", playing.Select (s => s.name));
	}

	/// <summary>
	/// Scene 6 as its scene file holds it.
	/// </summary>
	public static void Scene6 () {
		Application.LoadLevel ("Scene6");
		Common ("Scene6", typeof (DrillHammerSceneController));
		float [] rows = { 0.9980326f, -0.69f, -2.42f };
		for (int i = 1; i <= 6; i++) {
			Button ("btn" + i, i <= 3 ? -3.99213f : -7.01f, rows [(i - 1) % 3], "Scene6", "btn", i);
			Make ("item" + i, null, 8f, rows [(i - 1) % 3], null);
		}
		GameObject.Find ("item4").AddComponent<CollisionScript> ();
		GameObject.Find ("item4").AddComponent<BoxCollider> ();
		GameObject.Find ("item4").AddComponent<BoxCollider> ();
		GameObject.Find ("item5").AddComponent<CollisionScript> ();
		GameObject.Find ("item5").AddComponent<BoxCollider> ();
		Target ("col1", "drill", 0.96f, -2.16f);
		Target ("col2", "drill", 0.4f, 0.19f);
		GameObject front = Target ("front", null, -1.64f, -1.71f);
		front.GetComponent<BoxCollider> ().isTrigger = true;
		front.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		Button ("next", 0f, 6f, "Scene6", "next", null);
	}
}

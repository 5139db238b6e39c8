/*
 * Handles objects dropped onto targets and a rubbing action across several mini-game scenes. It
 * picks the step from this object's name or tag and the other collider's name or tag.
 * OnTriggerEnter runs as a coroutine: a matching branch removes the dragged object's Draggable and
 * often a BoxCollider so the step cannot repeat, hides the target's hint, snaps an object to a
 * fixed spot, animates, and then hands control to a scene controller. OnTriggerStay fades "cracks"
 * sprites while they overlap and counts the ones fully cleared. The crackname and screwname fields
 * carry the target chosen in OnTriggerEnter to the stophammer methods that finish the step, so
 * those fields must be set before the methods run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	/// <summary>
	/// Number of "item"-tagged objects dropped in so far; the eighth one ends Scene2.
	/// </summary>
	int counter;
	/// <summary>
	/// Number of "cracks" objects faded fully out in OnTriggerStay; it is compared with 4, or with
	/// 3 when level 4 is loaded.
	/// </summary>
	int crackcounter;
	/// <summary>
	/// Name of the crack obj2 last struck; stophammer and stophammer2 find it by this name to
	/// remove its collider.
	/// </summary>
	string crackname;

	/// <summary>
	/// Name of the screw obj2 last struck; stophammerscene7 finds it by this name to remove its
	/// collider.
	/// </summary>
	string screwname;

	// Use this for initialization
	void Start ()
	{
		screwname = string.Empty;
		counter = 0;
		crackcounter = 0;
		crackname = string.Empty;
	}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, so the fade loops below
	/// spread over frames. The branches are separate ifs rather than else-ifs, so every matching
	/// branch runs in turn, and a branch that yields delays the checks after it.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider other)
	{
		if (this.gameObject.name == "obj2" && other.gameObject.tag == "screw") {

			// Ping-pongs obj2's z rotation toward 0 every 0.2 s; this gives a looping swing that
			// this branch never stops itself.
			iTween.RotateTo (GameObject.Find ("obj2"), iTween.Hash ("z", 0f, "loopType", iTween.LoopType.pingPong, "time", 0.2f, "easeType", iTween.EaseType.linear));
			GameObject.Find ("hammersound").GetComponent <AudioSource> ().Play ();
			Destroy (this.gameObject.GetComponent <Draggable> ());
			// The target's first child supplies the hint object's name. Find returns the first
			// object in the scene with that name, and that object is paused and parked at local
			// (100, 100).
			string hintname = other.gameObject.transform.GetChild (0).transform.name;
			iTween.Pause (GameObject.Find (hintname));
			GameObject.Find (hintname).transform.localPosition = new Vector2 (100, 100);
			Destroy (this.gameObject.GetComponent <BoxCollider> ());
			screwname = other.gameObject.transform.name; 

			// Each screw slot, c1 to c6, has its own landing spot for obj2; any other name leaves
			// obj2 where it was dropped.
			if (other.gameObject.name == "c1") {
				this.gameObject.transform.localPosition = new Vector2 (-2.662406f, -0.0007318854f);
			}

			if (other.gameObject.name == "c2") {
				this.gameObject.transform.localPosition = new Vector2 (-2.656497f, -0.774753f);
			}

			if (other.gameObject.name == "c3") {
				this.gameObject.transform.localPosition = new Vector2 (-0.1995813f, -0.7427524f);
			}

			if (other.gameObject.name == "c4") {
				this.gameObject.transform.localPosition = new Vector2 (-0.2432787f, 0.01466882f);
			}

			if (other.gameObject.name == "c5") {
				this.gameObject.transform.localPosition = new Vector2 (-3.278231f, -2.432261f);
			}

			if (other.gameObject.name == "c6") {
				this.gameObject.transform.localPosition = new Vector2 (1.499191f, -2.44877f);
			}

			// Fades the screw in by raising alpha 0.05 every 0.1 s while it is at most 1. From 0
			// this takes about 21 steps, roughly 2.1 s, before stophammerscene7 runs.
			while (other.gameObject.GetComponent <tk2dSprite> ().color.a <= 1f) {
				other.gameObject.GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, other.gameObject.GetComponent <tk2dSprite> ().color.a + 0.05f);
				yield return new WaitForSeconds (0.1f);
			}
			stophammerscene7 ();
		}
		// When item5 is dropped on "front", only the target's collider is removed and item5 keeps
		// its own; Scene6's controller then starts the hammer motion.
		if (this.gameObject.name == "item5" && other.gameObject.name == "front") {
			Destroy (this.gameObject.GetComponent <Draggable> ());
			Destroy (other.gameObject.GetComponent <BoxCollider> ());
			string hintname = other.gameObject.transform.GetChild (0).transform.name;
			iTween.Pause (GameObject.Find (hintname));
			GameObject.Find (hintname).transform.localPosition = new Vector2 (100, 100);
			this.gameObject.transform.localPosition = new Vector2 (-1.643592f, -1.714798f);
			GameObject.Find ("Scene6").GetComponent <DrillHammerSceneController> ().hammermove ();

		}

		// When item4 is dropped on a "drill" target, col1 and col2 each give it a landing spot,
		// and then Scene6's controller starts the drill motion.
		if (this.gameObject.name == "item4" && other.gameObject.tag == "drill") {

			Destroy (this.gameObject.GetComponent <Draggable> ());
			Destroy (other.gameObject.GetComponent <BoxCollider> ());
			string hintname = other.gameObject.transform.GetChild (0).transform.name;
			iTween.Pause (GameObject.Find (hintname));
			GameObject.Find (hintname).transform.localPosition = new Vector2 (100, 100);
			Destroy (this.gameObject.GetComponent <BoxCollider> ());

			if (other.gameObject.name == "col1") {
				this.gameObject.transform.localPosition = new Vector2 (0.9576447f, -2.158222f);
			}

			if (other.gameObject.name == "col2") {
				this.gameObject.transform.localPosition = new Vector2 (0.4041463f, 0.1868688f);
			}
			GameObject.Find ("Scene6").GetComponent <DrillHammerSceneController> ().drillmove ();
		}

		// When obj3 reaches a "roof" object, the roof object and this script are destroyed.
		// Destroy takes effect at the end of the frame, so the lines after it still run: obj3 is
		// locked in place, Arrow7 is made transparent and Scene5 goes back.
		if (this.gameObject.tag == "roof" && other.gameObject.transform.name == "obj3") {
			Destroy (other.gameObject.GetComponent <Draggable> ());
			Destroy (other.gameObject.GetComponent <BoxCollider> ());
			Destroy (this.gameObject);
			other.gameObject.transform.localPosition = new Vector2 (1.363415f, 1.599635f);
			GameObject.Find ("Arrow7").GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, 0);
			GameObject.Find ("Scene5").GetComponent <Scene5Controller> ().backscene ();

		}

		// Any "item"-tagged object counts as dropped in the bucket. The bucket shows box2, and the
		// item bounces from y -1.16 down to -2.03 while it shrinks to zero and spins. When the
		// move finishes, iTween calls parentchange on this object, which puts box1 back.
		if (other.gameObject.tag == "item") {
			counter = counter + 1;
			GameObject.Find ("bucket").GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("bucket").GetComponent <tk2dSprite> ().Collection.GetSpriteIdByName ("box2"));
			other.gameObject.transform.localPosition = new Vector2 (3.911244f, -1.163249f);
			Destroy (other.gameObject.GetComponent <Draggable> ());
			Destroy (other.gameObject.GetComponent <BoxCollider> ());
			GameObject.Find ("Arrow").GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, 0);
			iTween.MoveTo (other.gameObject, iTween.Hash (
					"x", 3.911244f,
					"y", -2.03f,
					"time", 0.5f,
					"islocal", true,
					"easetype", iTween.EaseType.easeOutBounce,
					"oncompleteparams", other.gameObject.transform.name,
					"oncomplete", "parentchange",
					"oncompletetarget", this.gameObject));
			// The integer Random.Range excludes its upper bound, so this plays one of random1 to
			// random14.
			GameObject.Find ("random" + Random.Range (1, 15)).GetComponent <AudioSource> ().Play ();
			GameObject.Find ("ribbonpar").GetComponent <ParticleSystem> ().Play ();
			iTween.ScaleTo (other.gameObject, iTween.Hash (
					"x", 0f,
					"y", 0f,
					"time", 1f,
					"islocal", true,
					"easetype", iTween.EaseType.linear));
			iTween.RotateTo (other.gameObject, iTween.Hash (
					"z", -1080f, "loopType", iTween.LoopType.pingPong,
					"speed", 1000f,
					"easeType", iTween.EaseType.linear));
				

			// Only the eighth item ends Scene2, because this is an equality check; a ninth item
			// would not trigger it again.
			if (counter == 8) {
				GameObject.Find ("Scene2").GetComponent <Scene2Controller> ().endscene ();
			}
		}

		// Crack step for "dant" targets: obj2 loses its Draggable and collider, starts swinging
		// and plays the hammer sound.
		if (other.gameObject.tag == "dant" && this.gameObject.transform.name == "obj2") {
			string hintname = other.gameObject.transform.GetChild (0).transform.name;
			iTween.Stop (GameObject.Find (hintname));
			GameObject.Find (hintname).transform.localPosition = new Vector2 (100, 100);
			Destroy (this.gameObject.GetComponent <Draggable> ());
			Destroy (this.gameObject.GetComponent <BoxCollider> ());
			iTween.RotateTo (GameObject.Find ("obj2"), iTween.Hash ("z", 0f, "loopType", iTween.LoopType.pingPong, "time", 0.2f, "easeType", iTween.EaseType.linear));
			GameObject.Find ("hammersound").GetComponent <AudioSource> ().Play ();

			if (other.gameObject.name == "crack5") {
				crackname = other.gameObject.transform.name;

				this.gameObject.transform.localPosition = new Vector2 (-1.99121f, 1.477506f);

				// Fades crack5 out by 0.05 every 0.1 s while alpha is at least 0, about 21 steps
				// from full. After that, stophammer ends the swing.
				while (other.gameObject.GetComponent <tk2dSprite> ().color.a >= 0f) {
					other.gameObject.GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, other.gameObject.GetComponent <tk2dSprite> ().color.a - 0.05f);
					yield return new WaitForSeconds (0.1f);
				}
				stophammer ();
			}
		
			if (other.gameObject.name == "crack6") {
				crackname = other.gameObject.transform.name;

				this.gameObject.transform.localPosition = new Vector2 (0.8668699f, -2.540084f);
				// Crack6 is not faded. After 3 seconds, changesprite swaps the jhola sprite and
				// then calls stophammer.
				Invoke ("changesprite", 3f);

				

			}
		}
		// Works like the "dant" step but for "dant2" targets in Scene5. Each crack fades in its
		// own clear1, clear2 or clear3 sprite rather than fading itself, and then stophammer2 ends
		// the swing.
		if (other.gameObject.tag == "dant2" && this.gameObject.transform.name == "obj2") {
			string hintname = other.gameObject.transform.GetChild (0).transform.name;
			iTween.Stop (GameObject.Find (hintname));
			GameObject.Find (hintname).transform.localPosition = new Vector2 (100, 100);
			GameObject.Find ("hammersound").GetComponent <AudioSource> ().Play ();
			Destroy (this.gameObject.GetComponent <Draggable> ());
			Destroy (this.gameObject.GetComponent <BoxCollider> ());
			iTween.RotateTo (GameObject.Find ("obj2"), iTween.Hash ("z", 0f, "loopType", iTween.LoopType.pingPong, "time", 0.2f, "easeType", iTween.EaseType.linear));

			if (other.gameObject.name == "crack4") {
				crackname = other.gameObject.transform.name;

				this.gameObject.transform.localPosition = new Vector2 (-0.5179351f, -0.5401348f);

				while (GameObject.Find ("clear1").GetComponent <tk2dSprite> ().color.a <= 1f) {
					GameObject.Find ("clear1").GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("clear1").GetComponent <tk2dSprite> ().color.a + 0.05f);
					yield return new WaitForSeconds (0.1f);
				}
				stophammer2 ();
			}
		
			if (other.gameObject.name == "crack5") {
				crackname = other.gameObject.transform.name;
				this.gameObject.transform.localPosition = new Vector2 (2.266315f, -0.7797628f);
				while (GameObject.Find ("clear2").GetComponent <tk2dSprite> ().color.a <= 1f) {
					GameObject.Find ("clear2").GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("clear2").GetComponent <tk2dSprite> ().color.a + 0.05f);
					yield return new WaitForSeconds (0.1f);
				}
				stophammer2 ();
			}
		
			if (other.gameObject.name == "crack6") {
				crackname = other.gameObject.transform.name;
				this.gameObject.transform.localPosition = new Vector2 (-0.6200551f, -2.210598f);
				while (GameObject.Find ("clear3").GetComponent <tk2dSprite> ().color.a <= 1f) {
					GameObject.Find ("clear3").GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, GameObject.Find ("clear3").GetComponent <tk2dSprite> ().color.a + 0.05f);
					yield return new WaitForSeconds (0.1f);
				}
				stophammer2 ();
			}
		}
	}

	/// <summary>
	/// Runs through Invoke from the crack6 branch; crackname still holds crack6, which stophammer
	/// needs.
	/// </summary>
	void changesprite ()
	{
		GameObject.Find ("jhola").GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("jhola").GetComponent <tk2dSprite> ().Collection.GetSpriteIdByName ("jhoola"));
		stophammer ();
	}

	/// <summary>
	/// Called on each physics step while the overlap lasts, so a crack fades in proportion to how
	/// long it is rubbed.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "cracks") {
			// Each stay lowers alpha by 0.01, so from 1 it takes about 100 stays before alpha
			// drops below 0 and the crack counts as cleared.
			if (other.gameObject.GetComponent <tk2dSprite> ().color.a >= 0) {
				other.gameObject.GetComponent <tk2dSprite> ().color = new Color (1f, 1f, 1f, other.gameObject.GetComponent <tk2dSprite> ().color.a - 0.01f);
			} else {
				crackcounter = crackcounter + 1;
				string hintname = other.gameObject.transform.GetChild (0).transform.name;
				iTween.Stop (GameObject.Find (hintname));
				GameObject.Find (hintname).transform.localPosition = new Vector2 (100, 100);
				// Removing the collider ends further stays, so this crack cannot be counted twice.
				Destroy (other.gameObject.GetComponent <BoxCollider> ());
				GameObject.Find ("random" + Random.Range (1, 15)).GetComponent <AudioSource> ().Play ();

				// Four cleared cracks end the Scene4 rubbing: the flare stops and obj1 can no
				// longer be dragged or hit.
				if (crackcounter == 4) {
					GameObject.Find ("Flare").GetComponent <ParticleSystem> ().Stop ();
					Destroy (GameObject.Find ("obj1").GetComponent <Draggable> ());
					Destroy (GameObject.Find ("obj1").GetComponent <BoxCollider> ());
					GameObject.Find ("Scene4").GetComponent <Scene4Controller> ().getoutobj1 ();
				}

				// When build level 4 is loaded, three cleared cracks end the step and Scene5's
				// controller is told instead. This check runs separately from the one above.
				if (Application.loadedLevel == 4) {
					if (crackcounter == 3) {
						GameObject.Find ("Flare").GetComponent <ParticleSystem> ().Stop ();
						Destroy (GameObject.Find ("obj1").GetComponent <Draggable> ());
						Destroy (GameObject.Find ("obj1").GetComponent <BoxCollider> ());
						GameObject.Find ("Scene5").GetComponent <Scene5Controller> ().getoutobj1 ();
					}
				}
			}
		}
	}

	void OnTriggerExit (Collider other)
	{
	}

	/// <summary>
	/// Called by name through iTween's oncomplete when an item's drop move finishes; it puts the
	/// bucket back to its box1 sprite.
	/// </summary>
	void parentchange ()
	{
		GameObject.Find ("bucket").GetComponent <tk2dSprite> ().SetSprite (GameObject.Find ("bucket").GetComponent <tk2dSprite> ().Collection.GetSpriteIdByName ("box1"));
	}

	/// <summary>
	/// Ends a crack hit. It removes the struck crack's collider, stops the sound and the swing,
	/// sets obj2 back to a 43.44 degree tilt and lets Scene4 return the hammer. stophammer2 differs
	/// only in calling Scene5's controller.
	/// </summary>
	void stophammer ()
	{
		Destroy (GameObject.Find (crackname).GetComponent <BoxCollider> ());
		GameObject.Find ("hammersound").GetComponent <AudioSource> ().Stop ();
		iTween.Stop (GameObject.Find ("obj2"));
		GameObject.Find ("obj2").transform.localRotation = Quaternion.Euler (0f, 0f, 43.44f);
		GameObject.Find ("Scene4").GetComponent <Scene4Controller> ().backhammer ();

	}

	void stophammer2 ()
	{
		Destroy (GameObject.Find (crackname).GetComponent <BoxCollider> ());
		GameObject.Find ("hammersound").GetComponent <AudioSource> ().Stop ();
		iTween.Stop (GameObject.Find ("obj2"));
		GameObject.Find ("obj2").transform.localRotation = Quaternion.Euler (0f, 0f, 43.44f);
		GameObject.Find ("Scene5").GetComponent <Scene5Controller> ().backhammer ();

	}

	/// <summary>
	/// Ends a screw hit; it uses screwname from OnTriggerEnter to remove that screw's collider.
	/// </summary>
	void stophammerscene7 ()
	{
		GameObject.Find ("Scene7").GetComponent <ScrewSceneController> ().hammermove ();
		GameObject.Find ("hammersound").GetComponent <AudioSource> ().Stop ();
		Destroy (GameObject.Find (screwname).GetComponent <BoxCollider> ());
	}

	// Update is called once per frame
	void Update ()
	{
	}		
}

using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SceneTests {

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// Both axes must be strictly within tolerance: with the default 0.01, x 0.005 against 0 passes
	/// but 0.01 fails.
	/// </summary>
	static void Near (string name, float x, float y, float tolerance = 0.01f) {
		Vector3 position = Find (name).transform.localPosition;
		Assert.True (System.Math.Abs (position.x - x) < tolerance && System.Math.Abs (position.y - y) < tolerance, name + " at " + position);
	}

	/// <summary>
	/// An AudioSource wins when present; otherwise the object must carry a ParticleSystem, whose
	/// state is read instead.
	/// </summary>
	static bool Playing (string name) {
		AudioSource sound = Find (name).GetComponent<AudioSource> ();
		return sound != null ? sound.isPlaying : Find (name).GetComponent<ParticleSystem> ().isPlaying;
	}

	/// <summary>
	/// Checks all fourteen random1 to random14 sounds without stopping early, and is true if any
	/// one of them is playing.
	/// </summary>
	static bool RandomPlayed () {
		bool played = false;
		for (int i = 1; i <= 14; i++) played |= Playing ("random" + i);
		return played;
	}

	static float Alpha (string name) {
		return Find (name).GetComponent<tk2dSprite> ().color.a;
	}

	/// <summary>
	/// What Scenes 4 and 5 share: obj1 on its trigger collider, the cracks it rubs, Flare and the hammer obj2.
	/// </summary>
	static GameObject CrackScene (string scene, System.Type controller, int cracks) {
		Application.LoadLevel (scene);
		Host.Common (scene, controller);
		GameObject obj1 = Host.Make ("obj1", null, 5f, 4f, null, typeof (CollisionScript), typeof (Draggable), typeof (BoxCollider));
		obj1.GetComponent<BoxCollider> ().isTrigger = true;
		for (int i = 1; i <= cracks; i++) Host.Target ("crack" + i, "cracks", -6f + 2 * i, 3f);
		Host.Make ("Flare", null, 0f, 0f, null, typeof (ParticleSystem)).GetComponent<ParticleSystem> ().Play ();
		Host.Make ("obj2", null, 6f, -5f, null, typeof (CollisionScript)).transform.localRotation = Quaternion.Euler (0f, 0f, 43.44f);
		Host.Make ("next", null, 0f, 6f, null);
		return obj1;
	}

	/// <summary>
	/// Reuses an existing tk2dSprite or adds one, sets a white colour with the given alpha, and
	/// replaces the sprite collection with the given names; with no names the collection is empty.
	/// </summary>
	static GameObject Sprite (GameObject go, float alpha, params string [] names) {
		tk2dSprite sprite = go.GetComponent<tk2dSprite> () ?? go.AddComponent<tk2dSprite> ();
		sprite.color = new Color (1f, 1f, 1f, alpha);
		sprite.Collection = new tk2dSpriteCollectionData { spriteNames = names };
		return go;
	}

	/// <summary>
	/// Shared end-of-scene check for Scenes 2, 4 and 5.
	/// </summary>
	static void AssertEnded () {
		// next lands on the centre, then its arrow effect bobs it by 0.2.
		Near ("next", 0f, 0f, 0.25f);
		Assert.True (Playing ("endparticles3") && Playing ("endparticles4") && Playing ("task3") && Playing ("task4"));
	}

	[Fact]
	public void Scene2_EightItemsDroppedIntoTheBoxEndTheScene () {
		Application.LoadLevel ("Scene2");
		Host.Common ("Scene2", typeof (Scene2Controller));
		// The bucket is a trigger with two sprite names, so spriteId 1 is the second name, shown
		// after a drop.
		GameObject bucket = Host.Make ("bucket", null, 3.911244f, -1f, null, typeof (CollisionScript), typeof (BoxCollider));
		bucket.GetComponent<BoxCollider> ().isTrigger = true;
		Sprite (bucket, 1f, "box1", "box2");
		// Items sit at x = -5 + i, so item1 is at -4 and item8 at 3.
		for (int i = 1; i <= 8; i++) Host.Make ("item" + i, "item", -5f + i, 3f, null, typeof (Draggable), typeof (BoxCollider));
		Host.Make ("Arrow", null, 3.9f, 1f, null, typeof (tk2dSprite));
		Host.Make ("ribbonpar", null, 0f, 0f, null, typeof (ParticleSystem));
		Host.Make ("next", null, 0f, 6f, null);
		Engine.Step ();

		// One drop removes the item's Draggable, switches the bucket sprite, hides the arrow and
		// plays the ribbon and one random sound. After 1.1 s the sprite is back to 0 and the item
		// sits flattened inside the bucket.
		Host.Drag ("item1", "bucket");
		Assert.Null (Find ("item1").GetComponent<Draggable> ());
		Assert.Equal (1, bucket.GetComponent<tk2dSprite> ().spriteId);
		Assert.Equal (0f, Alpha ("Arrow"));
		Assert.True (Playing ("ribbonpar") && RandomPlayed ());
		Engine.Run (1.1f);
		Assert.Equal (0, bucket.GetComponent<tk2dSprite> ().spriteId);
		Assert.Equal (new Vector3 (3.911244f, -2.03f, 0f), Find ("item1").transform.localPosition);
		Assert.Equal (0f, Find ("item1").transform.localScale.x);

		// Seven items must leave next off-screen and task3 silent; only the eighth ends the scene.
		for (int i = 2; i <= 7; i++) Host.Drag ("item" + i, "bucket");
		Engine.Run (1.1f);
		Near ("next", 0f, 6f);
		Assert.False (Playing ("task3"));
		Host.Drag ("item8", "bucket");
		Engine.Run (1.1f);
		AssertEnded ();
	}

	[Fact]
	public void Scene4_FourCracksRubbedThenTheHammerOnCrack5AndCrack6 () {
		GameObject obj1 = CrackScene ("Scene4", typeof (Scene4Controller), 4);
		Host.Target ("crack5", "dant", -2f, 1f);
		Host.Target ("crack6", "dant", 1f, -1f);
		Sprite (Host.Make ("jhola", null, 4f, 1f, null), 1f, "jhola", "jhoola");
		Engine.Step ();

		// Cracks sit at x = -6 + 2i (-4, -2, 0, 2). Each rub fades its crack below zero alpha,
		// removes its collider and parks its arrow at (100, 100). Flare keeps playing until the
		// fourth crack is done.
		for (int i = 1; i <= 4; i++) {
			Host.Drag ("obj1", "crack" + i);
			Engine.Run (2.1f);
			Assert.True (Alpha ("crack" + i) < 0f);
			Assert.Null (Find ("crack" + i).GetComponent<BoxCollider> ());
			Near ("crack" + i + "arrow", 100f, 100f);
			Assert.Equal (i < 4, Playing ("Flare"));
		}
		Assert.Null (obj1.GetComponent<Draggable> ());
		Engine.Run (1.1f);
		Near ("obj1", -7.01f, 0.9980326f);
		Near ("obj2", -0.1201744f, -3.01391f);
		Assert.NotNull (Find ("obj2").GetComponent<Draggable> ());
		Assert.True (Find ("obj2").GetComponent<BoxCollider> ().isTrigger);

		// A drop on empty space leaves obj2 where it was dropped and still draggable.
		Host.Drag ("obj2", new Vector3 (4f, -2f, 0f));
		Engine.Run (1f);
		Near ("obj2", 4f, -2f);
		Assert.NotNull (Find ("obj2").GetComponent<Draggable> ());

		// Hitting crack5 snaps obj2 to a striking pose at once and starts hammersound. After 3.3 s
		// the crack has faded, the sound has stopped, and obj2 is back at its resting point with
		// the rotation set in CrackScene.
		Host.Drag ("obj2", "crack5");
		Near ("obj2", -1.99121f, 1.477506f);
		Assert.True (Playing ("hammersound"));
		Engine.Run (3.3f);
		Assert.True (Alpha ("crack5") < 0f);
		Assert.False (Playing ("hammersound"));
		Assert.Equal (43.44f, Find ("obj2").transform.localRotation.eulerAngles.z);
		Near ("obj2", -0.1201744f, -3.01391f);
		Assert.NotNull (Find ("obj2").GetComponent<Draggable> ());

		Host.Drag ("obj2", "crack6");
		Near ("obj2", 0.8668699f, -2.540084f);
		// The jhola sprite turns from id 0 to id 1 between 2.9 s and 3.1 s after the crack6
		// strike.
		Engine.Run (2.9f);
		Assert.Equal (0, Find ("jhola").GetComponent<tk2dSprite> ().spriteId);
		Engine.Run (0.2f);
		Assert.Equal (1, Find ("jhola").GetComponent<tk2dSprite> ().spriteId);
		Engine.Run (2.1f);
		Near ("obj2", 2.74f, -6.04f);
		AssertEnded ();
	}

	[Fact]
	public void Scene5_ThreeCracksThreeStrikesAndTheRoofPieceEndTheScene () {
		CrackScene ("Scene5", typeof (Scene5Controller), 3);
		Host.Target ("crack4", "dant2", -3f, 1f);
		Host.Target ("crack5", "dant2", 3.5f, 1f);
		Host.Target ("crack6", "dant2", -4.5f, -1.5f);
		for (int i = 1; i <= 3; i++) Sprite (Host.Make ("clear" + i, null, 0f, 0f, null), 0f);
		Host.Make ("obj3", null, 8f, 3f, null);
		Host.Make ("roof", "roof", 1.363415f, 1.599635f, null, typeof (CollisionScript), typeof (BoxCollider));
		Host.Make ("Arrow7", null, 1.4f, 2.4f, null, typeof (tk2dSprite));
		Engine.Step ();

		// With three cracks, Flare stops after the third instead of the fourth.
		for (int i = 1; i <= 3; i++) {
			Host.Drag ("obj1", "crack" + i);
			Engine.Run (2.1f);
			Assert.Equal (i < 3, Playing ("Flare"));
		}
		Engine.Run (1.1f);
		Near ("obj2", -0.1201744f, -3.01391f);
		Assert.True (Find ("obj2").GetComponent<BoxCollider> ().isTrigger);

		// Each strike on crack4 to crack6 raises clear1 to clear3 above full alpha. obj2 stays
		// draggable after the first two strikes but not after the third.
		for (int i = 1; i <= 3; i++) {
			Host.Drag ("obj2", "crack" + (i + 3));
			Engine.Run (2.2f);
			Assert.True (Alpha ("clear" + i) > 1f);
			Engine.Run (1.1f);
			Assert.Equal (i < 3, Find ("obj2").GetComponent<Draggable> () != null);
		}
		Near ("obj2", 2.74f, -6.04f);
		Engine.Run (1.1f);
		Near ("obj3", 3.553078f, -1.0625f);
		Assert.True (Find ("obj3").GetComponent<BoxCollider> ().isTrigger);

		// Dropping obj3 on the roof removes the roof object at once and snaps obj3 to the roof's
		// position.
		Host.Drag ("obj3", "roof");
		Assert.Null (Find ("roof"));
		Assert.Null (Find ("obj3").GetComponent<Draggable> ());
		Assert.Equal (new Vector3 (1.363415f, 1.599635f, 0f), Find ("obj3").transform.localPosition);
		Assert.Equal (0f, Alpha ("Arrow7"));
		Engine.Run (1.1f);
		AssertEnded ();
	}

	[Fact]
	public void Scene6_ButtonsUnlockInTurnAndTheDrillAndHammerRunTheTask () {
		Host.Scene6 ();
		Engine.Step ();
		// A tapped button is left at half alpha; btn1 is checked as disabled after its tap.
		Host.Tap ("btn2");
		Engine.Run (1.1f);
		Near ("item2", 8f, -0.69f);
		Assert.Equal (0.5f, Alpha ("btn2"));

		Host.Tap ("btn1");
		Engine.Run (1.1f);
		Near ("item1", 3.478698f, -2.69f);
		Assert.False (Find ("btn1").GetComponent<tk2dButton> ().enabled);
		// The test calls backscene and, below, endscene directly on the controller instead of
		// reaching them through the UI.
		Find ("Scene6").GetComponent<DrillHammerSceneController> ().backscene ();
		Engine.Run (2.5f);
		Assert.True (Find ("btn4").GetComponent<tk2dButton> ().enabled);
		Host.Tap ("btn4");
		Engine.Run (1.1f);
		// The drill needs col1 and then col2; btn5 becomes enabled only after the second.
		Host.Drag ("item4", "col1");
		Near ("item4", 0.9576447f, -2.158222f);
		Assert.True (Playing ("drillsound"));
		Engine.Run (4.1f);
		Near ("item4", 2.765366f, -2.305816f);
		Assert.False (Find ("btn5").GetComponent<tk2dButton> ().enabled);
		Host.Drag ("item4", "col2");
		Engine.Run (4.1f);
		Near ("item4", 6.234715f, 0.001280412f);
		Assert.True (Find ("btn5").GetComponent<tk2dButton> ().enabled);

		Host.Tap ("btn5");
		Engine.Run (1.1f);
		Host.Drag ("item5", "front");
		Engine.Run (5.4f);
		Assert.True (Alpha ("front") > 1f);
		Near ("item5", 6.505085f, -2.506548f);
		Assert.True (Find ("btn6").GetComponent<tk2dButton> ().enabled);
		Find ("Scene6").GetComponent<DrillHammerSceneController> ().endscene ();
		Engine.Run (1f);
		// Tapping next after endscene loads level 6.
		Host.Tap ("next");
		Assert.Equal (6, Application.loadedLevel);
	}

	static void Scene7 () {
		Application.LoadLevel ("Scene7");
		Host.Common ("Scene7", typeof (ScrewSceneController));
		// Buttons 1 to 3 go in one column at x -3.99213 and 4 to 5 in another at x -7.01, with
		// rows chosen by (i - 1) % 3. So btn4 takes row 0.9980326 and btn5 row -0.69.
		float [] rows = { 0.9980326f, -0.69f, -2.42f };
		for (int i = 1; i <= 5; i++) Host.Button ("btn" + i, i <= 3 ? -3.99213f : -7.01f, rows [(i - 1) % 3], "Scene7", "btn", i);
		for (int i = 1; i <= 6; i++) Host.Make ("item" + i, null, 8f, i, null);
		GameObject obj2 = Host.Make ("obj2", null, 6f, -5f, null, typeof (CollisionScript));
		// obj2 gets six BoxColliders; the test later checks the trigger flag on the first one
		// found.
		for (int i = 1; i <= 6; i++) obj2.AddComponent<BoxCollider> ();
		for (int i = 1; i <= 6; i++) Sprite (Host.Target ("c" + i, "screw", -6f + 2 * i, 2.5f), 0f);
		string [] ends = { "home", "retry", "rateus" };
		// The home, retry and rateus buttons start disabled at x -2, 0 and 2.
		for (int i = 0; i < 3; i++) Host.Button (ends [i], -2f + 2 * i, 6f, "Scene7", ends [i], null).enabled = false;
		Engine.Step ();
	}

	[Fact]
	public void Scene7_SixScrewsHammeredBringTheEndOptions () {
		Scene7 ();
		Assert.False (Find ("btn5").GetComponent<tk2dButton> ().enabled);
		Assert.Equal (0.5f, Alpha ("btn5"));
		// outobjects shifts the buttons: btn1 ends on btn4's old spot and btn5 on btn2's, and btn4
		// becomes enabled.
		ScrewSceneController scene = Find ("Scene7").GetComponent<ScrewSceneController> ();
		scene.outobjects ();
		Engine.Run (2.5f);
		Near ("btn1", -7.01f, 0.9980326f);
		Near ("btn5", -3.99213f, -0.69f);
		Assert.True (Find ("btn4").GetComponent<tk2dButton> ().enabled);
		Host.Tap ("btn4");
		Engine.Run (1.1f);
		Assert.NotNull (Find ("item6").GetComponent<Draggable> ());
		// Sends the btn message with 5 straight to the controller; btn5 is still disabled, so it
		// cannot be tapped.
		Find ("Scene7").SendMessage ("btn", 5);
		Engine.Run (1.1f);
		Assert.True (Find ("obj2").GetComponent<BoxCollider> ().isTrigger);

		// Console output is captured so the ad and rating messages can be asserted. It is restored
		// before retry reloads the level.
		System.IO.TextWriter output = System.Console.Out;
		System.IO.StringWriter console = new System.IO.StringWriter ();
		System.Console.SetOut (console);
		for (int i = 1; i <= 6; i++) {
			Host.Drag ("obj2", "c" + i);
			Assert.True (Playing ("hammersound"));
			Engine.Run (2.3f);
			Assert.True (Alpha ("c" + i) > 1f);
			Assert.Null (Find ("c" + i).GetComponent<BoxCollider> ());
			Engine.Run (1.1f);
			Assert.Equal (i < 6, Find ("obj2").GetComponent<Draggable> () != null);
		}
		Near ("c1arrow", 100f, 100f);
		Engine.Run (3f);
		Near ("btn4", -6.63f, 0.9980326f);
		Near ("retry", 0.16f, -0.538245f);
		Assert.True (Find ("home").GetComponent<tk2dButton> ().enabled);
		Assert.Contains ("ad shown", console.ToString ());
		Host.Tap ("rateus");
		Assert.Contains ("rating asked", console.ToString ());
		System.Console.SetOut (output);
		Host.Tap ("retry");
		Assert.Equal (1, Application.loadedLevel);

		// The scene is rebuilt to test home; home is enabled by hand because the fresh build
		// leaves it disabled.
		Scene7 ();
		Find ("home").GetComponent<tk2dButton> ().enabled = true;
		Host.Tap ("home");
		Assert.Equal (0, Application.loadedLevel);
	}
}

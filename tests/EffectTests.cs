using UnityEngine;
using Xunit;

public class EffectTests {

	static GameObject Make (string name, float x, float y, params System.Type [] parts) {
		return Host.Make (name, null, x, y, null, parts);
	}

	static void Near (Vector3 actual, float x, float y, float z) {
		Assert.True (System.Math.Abs (actual.x - x) < 0.05f && System.Math.Abs (actual.y - y) < 0.05f && System.Math.Abs (actual.z - z) < 0.05f, actual.ToString ());
	}

	[Fact]
	public void ArrowsBobForeverAndScrollScriptMovesLeft () {
		Application.LoadLevel ("Scene1");
		GameObject down = Make ("down", 1f, 1f, typeof (DownArrowEffect));
		GameObject left = Make ("left", 1f, 1f, typeof (LeftArrowEffect));
		GameObject diagonal = Make ("diagonal", 1f, 1f, typeof (arrowneweffect));
		GameObject scroll = Make ("scroll", 1f, 1f, typeof (ScrollScript));
		Engine.Step ();
		// Each leg is 0.5 s, 25 frames: after even legs the objects should be at their far point,
		// after odd legs back where they started.
		for (int leg = 0; leg < 3; leg++) {
			Engine.Run (0.5f);
			bool away = leg % 2 == 0;
			Near (down.transform.position, 1f, away ? 0.8f : 1f, 0f);
			Near (left.transform.position, away ? 1.2f : 1f, 1f, away ? -1f : 0f);
			Near (diagonal.transform.position, away ? 0.8f : 1f, away ? 0.8f : 1f, 0f);
		}
		Near (scroll.transform.position, 1f - 3f * 1.52f, 1f, 0f);
	}

	[Fact]
	public void LoopRotateSpinsInALoopAndRotationMakesOneLongSpin () {
		Application.LoadLevel ("Scene1");
		GameObject loop = Make ("loop", 0f, 0f, typeof (LoopRotate));
		GameObject spin = Make ("spin", 0f, 0f, typeof (Rotation));
		Engine.Step ();
		// Rotation has already turned 5 degrees about z after the single starting frame.
		Near (spin.transform.localRotation.eulerAngles, 0f, 0f, 5f);
		Engine.Run (1f);
		Near (loop.transform.localRotation.eulerAngles, 0f, 0f, -45f);
		Near (spin.transform.localRotation.eulerAngles, 0f, 0f, -15f);
		Engine.Run (24f);
		Near (loop.transform.localRotation.eulerAngles, 0f, 0f, -45f);
		Near (spin.transform.localRotation.eulerAngles, 0f, 0f, -495f);
	}

	[Fact]
	public void ButtonEffectsPulseAndJellyWobbles () {
		Application.LoadLevel ("Scene1");
		GameObject scale = Make ("scale", 0f, 0f, typeof (ScaleBtnEffect));
		GameObject button = Make ("button", 0f, 0f, typeof (ButtonEffect));
		GameObject jelly = Make ("jelly", 0f, 0f, typeof (jellyeffect));
		Engine.Step ();
		for (int leg = 0; leg < 3; leg++) {
			Engine.Run (0.5f);
			bool away = leg % 2 == 0;
			Near (scale.transform.localScale, away ? 1.1f : 1f, away ? 1.1f : 1f, 1f);
			Near (button.transform.localScale, away ? 1.1f : 1f, away ? 1.1f : 1f, 1f);
			Near (jelly.transform.localScale, away ? 1.1f : 1f, away ? 0.9f : 1f, 1f);
		}
	}

	[Fact]
	public void BgScrolllingScrollsItsOffsetPlaysItsParticlesAndRestoresTheOffset () {
		Application.LoadLevel ("Scene1");
		GameObject collision = Make ("collision", 0f, 0f, typeof (ParticleSystem), typeof (Renderer));
		GameObject partical1 = Make ("partical1", 0f, 0f, typeof (ParticleSystem), typeof (Renderer));
		GameObject bg = Make ("bg", 0f, 0f, typeof (Renderer));
		Material material = bg.GetComponent<Renderer> ().sharedMaterial;
		material.SetTextureOffset ("_MainTex", new Vector2 (0.25f, 0.5f));
		// speed is set before any frame, so the script's Start already sees 0.7.
		bg.AddComponent<bgScrollling> ().speed = 0.7f;
		Engine.Run (3f);
		foreach (GameObject particles in new [] { collision, partical1 }) {
			Assert.True (particles.GetComponent<ParticleSystem> ().isPlaying);
			Assert.Equal (50, particles.GetComponent<Renderer> ().sortingOrder);
		}
		float x = material.GetTextureOffset ("_MainTex").x;
		// Update runs before Engine.Step counts the frame, so after 150 frames the last Update saw
		// 2.98 s: Repeat(2.98 * 0.7, 1) = 0.086.
		Assert.Equal (Mathf.Repeat ((Time.time - Time.deltaTime) * 0.7f, 1f), x, 0.001f);
		Assert.InRange (x, 0f, 0.9999f);
		// Destroying bg sends OnDisable to bgScrollling, and the offset must then be the one set
		// before it started.
		Object.Destroy (bg);
		Assert.Equal (0.25f, material.GetTextureOffset ("_MainTex").x);
		Assert.Equal (0.5f, material.GetTextureOffset ("_MainTex").y);
	}

	[Fact]
	public void GameManagerIsOneSharedInstance () {
		GameManager.Instance.i_SelectedCar = 4;
		Assert.Same (GameManager.Instance, GameManager.Instance);
		Assert.Equal (4, GameManager.Instance.i_SelectedCar);
	}
}

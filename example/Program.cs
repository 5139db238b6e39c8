// Plays Scene 6 as a player would, through the first commit's scripts, and prints what they did.
using UnityEngine;

public static class Program {

	static string At (string name) {
		return name + " at " + GameObject.Find (name).transform.position;
	}

	/// <summary>
	/// Reports the enabled flag of the tk2dButton; in the tk2d replacement a press on a disabled
	/// button sends nothing.
	/// </summary>
	static string Unlocked (string name) {
		return name + (GameObject.Find (name).GetComponent<tk2dButton> ().enabled ? " unlocked" : " locked");
	}

	static string Draggable (string name) {
		return name + (GameObject.Find (name).GetComponent<Draggable> () != null ? " draggable" : " not draggable");
	}

	/// <summary>
	/// Host.Heard stops each sound it reports, so every printed line lists only the sounds started
	/// since the line before.
	/// </summary>
	static void Say (string step, string done) {
		System.Console.WriteLine (step + ": " + done + "; sounds: " + Host.Heard ());
	}

	public static void Main () {
		Host.Scene6 ();
		// One frame first, so each behaviour made by Host.Scene6 gets its Start before anything is
		// tapped.
		Engine.Step ();
		Say ("Scene6 loaded", Unlocked ("btn1") + ", " + Unlocked ("btn2"));
		Host.Tap ("btn1");
		// At 0.02 s a frame, Engine.Run plays round(1.1 / 0.02) = 55 frames.
		Engine.Run (1.1f);
		Say ("tap btn1", At ("item1") + ", " + Draggable ("item1") + ", " + Unlocked ("btn1"));
		GameObject.Find ("Scene6").GetComponent<DrillHammerSceneController> ().backscene ();
		Engine.Run (2.5f);
		Say ("backscene", At ("btn1") + ", " + At ("btn4") + ", " + Unlocked ("btn4"));
		Host.Tap ("btn4");
		Engine.Run (1.1f);
		Say ("tap btn4", At ("item4") + ", " + Draggable ("item4"));
		// Host.Drag holds item4, moves the pointer onto col1 and plays one frame, so Draggable
		// sets it there and the trigger check of that same frame sees the overlap before the
		// release.
		Host.Drag ("item4", "col1");
		Say ("drag item4 onto col1", At ("item4") + ", " + Draggable ("item4"));
		Engine.Run (4.1f);
		Say ("drill done", At ("item4") + ", " + Draggable ("item4"));
		Host.Drag ("item4", "col2");
		Engine.Run (4.1f);
		Say ("drag item4 onto col2", At ("item4") + ", " + Unlocked ("btn5"));
		Host.Tap ("btn5");
		Engine.Run (1.1f);
		Say ("tap btn5", At ("item5") + ", " + Draggable ("item5"));
		Host.Drag ("item5", "front");
		Engine.Run (5.4f);
		Say ("drag item5 onto front", At ("item5") + ", front alpha " + GameObject.Find ("front").GetComponent<tk2dSprite> ().color.a + ", " + Unlocked ("btn6"));
		Host.Tap ("btn6");
		Engine.Run (1.1f);
		Say ("tap btn6", At ("item6") + ", " + Draggable ("item6"));
		GameObject.Find ("Scene6").GetComponent<DrillHammerSceneController> ().endscene ();
		Engine.Run (1.1f);
		Say ("endscene", At ("next"));
		Host.Tap ("next");
		Say ("tap next", "loaded " + Application.loadedLevelName + " (build index " + Application.loadedLevel + ")");
	}
}

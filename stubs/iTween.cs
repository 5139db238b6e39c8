// Small working replacement for the iTween tween library, written from the scripts' calls: MoveTo,
// RotateTo and ScaleTo with their options, Pause and Stop. Each tween is a component on its object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, spring, easeOutBounce, easeOutSine, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool begun, back;
	float delay, elapsed, duration;
	Vector3 from, to;

	/// <summary>
	/// The pairs as a table whose keys match regardless of case.
	/// </summary>
	public static Hashtable Hash (params object [] pairs) {
		Hashtable table = new Hashtable (System.StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2) table [pairs [i]] = pairs [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }

	public static void Pause (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) tween.enabled = false;
	}

	public static void Stop (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) Destroy (tween);
	}

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number ("delay", args, 0f);
	}

	static float Number (string key, Hashtable args, float fallback) {
		return args [key] == null ? fallback : System.Convert.ToSingle (args [key]);
	}

	/// <summary>
	/// Reads the start value when the delay is over; an axis not named keeps it.
	/// </summary>
	void Begin () {
		begun = true;
		from = Read ();
		to = args ["position"] == null ? from : (Vector3)args ["position"];
		to = new Vector3 (Number ("x", args, to.x), Number ("y", args, to.y), Number ("z", args, to.z));
		Vector3 way = to - from;
		float distance = (float)System.Math.Sqrt (way.x * way.x + way.y * way.y + way.z * way.z);
		duration = args ["speed"] != null ? distance / Number ("speed", args, 1f) : Number ("time", args, 1f);
	}

	bool local { get { return Equals (args ["islocal"], true); } }

	Vector3 Read () {
		if (kind == "rotate") return transform.localRotation.eulerAngles;
		if (kind == "scale") return transform.localScale;
		return local ? transform.localPosition : transform.position;
	}

	void Apply (Vector3 value) {
		if (kind == "rotate") transform.localRotation = Quaternion.Euler (value.x, value.y, value.z);
		else if (kind == "scale") transform.localScale = value;
		else if (local) transform.localPosition = value;
		else transform.position = value;
	}

	/// <summary>
	/// Each case is a short formula that starts at 0 and ends at 1, not the curve iTween itself
	/// uses for that ease.
	/// </summary>
	static float Ease (EaseType ease, float t) {
		double u = 1 - t;
		switch (ease) {
		case EaseType.spring: return (float)(1 - System.Math.Cos (t * 4.5 * System.Math.PI) * u * u);
		case EaseType.easeOutBounce: return (float)(1 - System.Math.Abs (System.Math.Cos (t * 3.5 * System.Math.PI)) * u * u);
		case EaseType.easeOutSine: return (float)System.Math.Sin (t * System.Math.PI / 2);
		case EaseType.easeOutElastic: return (float)(1 - System.Math.Cos (t * 6 * System.Math.PI) * u * u * u);
		default: return t;
		}
	}

	void Update () {
		if (elapsed < delay) {
			elapsed += Time.deltaTime;
			return;
		}
		if (!begun) {
			Begin ();
			elapsed = 0f;
			delay = 0f;
		}
		elapsed += Time.deltaTime;
		LoopType loop = args ["looptype"] == null ? LoopType.none : (LoopType)args ["looptype"];
		if (elapsed >= duration) {
			if (loop == LoopType.none) {
				Apply (to);
				Destroy (this);
				if (args ["oncomplete"] != null)
					((GameObject)args ["oncompletetarget"] ?? gameObject).SendMessage ((string)args ["oncomplete"], args ["oncompleteparams"]);
				return;
			}
			for (; duration > 0 && elapsed >= duration; elapsed -= duration) back ^= loop == LoopType.pingPong;
		}
		float t = duration > 0 ? elapsed / duration : 1f;
		// With no easetype this stub goes linearly, while iTween falls back to easeOutExpo.
		EaseType ease = args ["easetype"] == null ? EaseType.linear : (EaseType)args ["easetype"];
		Apply (from + (to - from) * Ease (ease, back ? 1 - t : t));
	}
}

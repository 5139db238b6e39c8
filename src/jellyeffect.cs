using UnityEngine;

/// <summary>
/// Wobbles the scale, stretched wide and squashed low and back, forever.
/// </summary>
public class jellyeffect : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		iTween.ScaleTo (this.gameObject, iTween.Hash ("x", this.gameObject.transform.localScale.x * 1.1f, "y", this.gameObject.transform.localScale.y * 0.9f, "easeType", iTween.EaseType.easeOutElastic, "time", .5f, "loopType", iTween.LoopType.pingPong));

	}
}

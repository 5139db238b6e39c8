using UnityEngine;

/// <summary>
/// Bobs the object 0.2 units down-left and back in world space, forever.
/// </summary>
public class arrowneweffect : MonoBehaviour {
	// Use this for initialization
	void Start () {

		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x - 0.2f, this.gameObject.transform.position.y - 0.2f, 0), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));

	}
}

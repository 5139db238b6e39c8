using UnityEngine;

/// <summary>
/// Bobs the object 0.2 units right and back in world space, at z = -1.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x + 0.2f, this.gameObject.transform.position.y, -1f), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));

	}

	// Update is called once per frame
	void Update ()
	{

	}
}

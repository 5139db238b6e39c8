using UnityEngine;

/// <summary>
/// Spins forever around z at 45 degrees per second; -1080 is three full turns per loop.
/// </summary>
public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.Rotate (new Vector3 (0, 0, 0));
		iTween.RotateTo (this.gameObject, iTween.Hash (
				"z", -1080f, "loopType", iTween.LoopType.loop,
				"speed", 45f,
				"easeType", iTween.EaseType.linear
			));
	}

	// Update is called once per frame
	void Update ()
	{
	}
}

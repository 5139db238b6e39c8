using UnityEngine;

/// <summary>
/// One-shot spin to -15000 degrees at speed 20, which lasts a long time but does not loop.
/// </summary>
public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.Rotate (new Vector3 (0, 0, 5));
		iTween.RotateTo (this.gameObject, iTween.Hash (
				"z", -15000f,
				"speed", 20f,
				"easeType", iTween.EaseType.linear
			));
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}

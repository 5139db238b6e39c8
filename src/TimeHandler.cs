using UnityEngine;

/// <summary>
/// Caches the text mesh on Start; f_Seconds starts at 50.
/// </summary>
public class TimeHandler : MonoBehaviour {

	tk2dTextMesh timer;
	public float f_Seconds = 50f;
	public float f_Munites;
	public float f_Miliseconds;

	// Use this for initialization
	void Start ()
	{

		timer = this.gameObject.GetComponent <tk2dTextMesh> ();


	}

	// Update is called once per frame
	void Update ()
	{
	}
}

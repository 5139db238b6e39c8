/*
 * Scrolls a background by sliding its material's main texture offset along x each frame, and
 * starts two particle systems drawn at sorting order 50.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour
{
	public float speed;
	private Vector2 savedOffset;

	void Start()
	{
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
		GameObject.Find ("collision").GetComponent <ParticleSystem> ().GetComponent < Renderer > ().sortingOrder = 50;
		GameObject.Find ("collision").GetComponent <ParticleSystem> ().Play ();

		GameObject.Find ("partical1").GetComponent <ParticleSystem> ().GetComponent < Renderer > ().sortingOrder = 50;
		GameObject.Find ("partical1").GetComponent <ParticleSystem> ().Play ();


	}

	void Update()
	{
		// Repeat wraps the value into the range [0, 1); for example, speed 0.1 at 12 s gives 0.2.
		// Because the shared material is changed, OnDisable restores the offset saved in Start.
		float x = Mathf.Repeat(Time.time * speed, 1);
		Debug.Log ("X1 :" + x);
		Vector2 offset = new Vector2(x,0);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}

	void OnDisable()
	{
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}

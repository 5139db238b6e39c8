/*
 * Rotates its object about a named axis after a half-second delay, then removes itself once the
 * rotation time has passed. The static isSlideEffectDone is shared by all instances: slideEffect
 * clears it when it starts, and rotateDone, named as iTween's onComplete, sets it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlideEffect : MonoBehaviour
{

	private float angle;
	private float time;
	private float speed;
	private string axis;

	public static bool isSlideEffectDone = true;

	public SlideEffect (float angle, float time, float speed, string axis)
	{
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	IEnumerator slideEffect (float angle, float time, float speed, string axis)
	{
		isSlideEffectDone = false;
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (this.gameObject, iTween.Hash (
				axis, angle,
				"time", time, 
				"speed",speed,
				"onComplete", "rotateDone",
				"onCompleteTarget",this.gameObject
			));

		yield return new WaitForSeconds (time);
		Destroy (this.gameObject.GetComponent <SlideEffect> ());
	}

	public static void rotateDone ()
	{
		isSlideEffectDone = true;
	}

	~SlideEffect ()
	{
		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}

	void Update ()
	{
	}
}

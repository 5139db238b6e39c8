/*
 * Moves the object each frame by speed times direction, scaled by frame time; the defaults move it
 * 3 units per second to the left.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {

	public Vector2 speed = new Vector2(3,0);
	public Vector2 direction = new Vector2(-1,0);
	void Update()
	{
		Vector3 movement = new Vector3(
			speed.x * direction.x,
			speed.y * direction.y,


			0f);

		movement *=Time.deltaTime;
		transform.Translate(movement);
	}

}

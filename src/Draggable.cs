using UnityEngine;

/// <summary>
/// Follows the pointer while the object is held, keeping its z.
/// </summary>
public class Draggable : MonoBehaviour {

	void OnMouseDrag ()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		this.gameObject.transform.position = new Vector3 (point.x, point.y, this.gameObject.transform.position.z);
	}
}

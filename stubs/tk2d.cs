// Small working replacement for 2D Toolkit (tk2d), written from the scripts' calls: the sprite with its
// colour and collection, the button that sends its message when pressed, and the text mesh.
using UnityEngine;

public class tk2dSpriteCollectionData {
	public string [] spriteNames;

	public int GetSpriteIdByName (string name) {
		return System.Array.IndexOf (spriteNames, name);
	}
}

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color (1f, 1f, 1f, 1f);
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public void SetSprite (int newSpriteId) {
		spriteId = newSpriteId;
	}
}

/// <summary>
/// A press on its object while it is enabled sends messageName with messageValue to targetObject.
/// </summary>
public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName;
	public object messageValue;

	void OnMouseDown () {
		if (enabled) targetObject.SendMessage (messageName, messageValue);
	}
}

public class tk2dTextMesh : MonoBehaviour {
}

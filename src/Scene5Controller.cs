using UnityEngine;
/// <summary>
/// Drives the roof scene as Scene4Controller does for its three cracks; after the last strike obj3
/// comes in to be set on its place, and backscene ends the scene.
/// </summary>
public class Scene5Controller : Scene4Controller {

	public Scene5Controller(){
		// crack4, crack5 and crack6
		dantcracks = 3;
	}

	protected override void lasthammer(){
		iTween.MoveTo(GameObject.Find("obj3"), iTween.Hash ("x", 3.553078f,"y",-1.0625f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","obj3D","oncompletetarget",this.gameObject));
	}

	private void obj3D(){
		GameObject.Find("obj3").AddComponent<Draggable>();
		GameObject.Find("obj3").AddComponent<BoxCollider>().isTrigger = true;
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}

	public void backscene(){
		endscene();
	}
}

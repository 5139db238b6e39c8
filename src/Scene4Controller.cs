using UnityEngine;
/// <summary>
/// Drives the crack scene: once obj1 has rubbed the cracks away the hammer obj2 comes in; it comes
/// back after each strike until the last crack, then leaves and the scene ends as Scene2's.
/// </summary>
public class Scene4Controller : Scene2Controller {

	/// <summary>
	/// Cracks the hammer strikes in this scene: crack5 and crack6.
	/// </summary>
	protected int dantcracks = 2;
	private int hammercounter;

	public void getoutobj1(){
		iTween.MoveTo(GameObject.Find("obj1"), iTween.Hash ("x", -7.01f,"y",0.9980326f,"time", 1f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("obj2"), iTween.Hash ("x", -0.1201744f,"y",-3.01391f,"time", 1f,"easetype", iTween.EaseType.spring,"oncomplete","obj2D","oncompletetarget",this.gameObject));
	}

	// Each strike destroys obj2's collider, so every landing gives it a new one.
	private void obj2D(){
		GameObject.Find("obj2").AddComponent<Draggable>();
		GameObject.Find("obj2").AddComponent<BoxCollider>().isTrigger = true;
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}

	public void backhammer(){
		hammercounter++;
		if(hammercounter < dantcracks){
			iTween.MoveTo(GameObject.Find("obj2"), iTween.Hash ("x", -0.1201744f,"y",-3.01391f,"time", 1f,"easetype", iTween.EaseType.spring,"oncomplete","obj2D","oncompletetarget",this.gameObject));
		}
		else{
			iTween.MoveTo(GameObject.Find("obj2"), iTween.Hash ("x", 2.74f,"y",-6.04f,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete","lasthammer","oncompletetarget",this.gameObject));
		}
	}

	protected virtual void lasthammer(){
		endscene();
	}
}

using UnityEngine;
/// <summary>
/// Ends the box scene once the eighth item is in: "next" comes in with the end particles and sounds.
/// </summary>
public class Scene2Controller : MonoBehaviour {

	public void endscene(){
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",this.gameObject));
		for(int i=3;i<=4;i++){
			GameObject.Find("endparticles"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("task3").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}

	private void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
}

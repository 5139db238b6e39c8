/*
 * Runs a tool scene as a chain of button unlocks. A press handled by btn slides the matching item
 * into place and dims and disables the button. The tween's completion callback then makes the item
 * draggable and plays a random sound. backscene swaps the first button column for btn4 to btn6 and
 * enables btn4. The drill's second run unlocks btn5, the hammer coroutine unlocks btn6, and
 * endscene brings in the next object.
 */
using UnityEngine;
using System.Collections;
public class DrillHammerSceneController : MonoBehaviour {

	private int counter;

	/// <summary>
	/// Static, so every instance shares it and it is kept across scene loads; Start resets it to 1.
	/// </summary>
	static public int btncounter;
	/// <summary>
	/// Counts drillmove calls; stopdrill brings item4 back after the first run and sends it away
	/// after any later one.
	/// </summary>
	private int drillcounter;
	void Start () {
		drillcounter=0;
		btncounter = 1;
		// Only btn1 starts usable; buttons 2 to 6 stay disabled at half alpha until a callback
		// such as btn4true turns one on.
		for(int i=2;i<=6;i++){
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("btn"+i).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
		}
		counter=0;
	
	}

	/// <summary>
	/// Handles num 1 to 6, and other values do nothing. Each branch tweens item num to a fixed spot
	/// over one second. It then pauses the button's own tween, resets its scale to 1, and dims and
	/// disables it. The item becomes draggable only in the matching itemND callback.
	/// </summary>
	private void btn(int num){
		if(num == 1){
			iTween.MoveTo(GameObject.Find("item1"), iTween.Hash ("x", 3.478698f,"y",-2.69f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item1D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn1"));
			GameObject.Find("btn1").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn1").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 2){
			iTween.MoveTo(GameObject.Find("item2"), iTween.Hash ("x", 3.476054f,"y",-2.680013f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item2D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn2"));
			GameObject.Find("btn2").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn2").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn2").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 3){
			iTween.MoveTo(GameObject.Find("item3"), iTween.Hash ("x", 3.553078f,"y",-1.0625f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item3D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn3"));
			GameObject.Find("btn3").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn3").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn3").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 4){
			iTween.MoveTo(GameObject.Find("item4"), iTween.Hash ("x", 2.765366f,"y",-2.305816f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item4D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn4"));
			GameObject.Find("btn4").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn4").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn4").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 5){
			iTween.MoveTo(GameObject.Find("item5"), iTween.Hash ("x", -2.73f,"y",-0.64f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item5D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn5"));
			GameObject.Find("btn5").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn5").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn5").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 6){
			iTween.MoveTo(GameObject.Find("item6"), iTween.Hash ("x", 0.6091043f,"y",-2.660038f,"time", 1f,"easetype", iTween.EaseType.spring,"oncomplete","item6D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn6"));
			GameObject.Find("btn6").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn6").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn6").GetComponent<tk2dButton>().enabled = false;
		}
	}

	/// <summary>
	/// Runs when item1's move ends, so dragging cannot start mid-flight. Random.Range with int
	/// arguments excludes the upper bound, so the sound comes from one of random1 to random14.
	/// </summary>
	private void item1D(){
		GameObject.Find("item1").AddComponent<Draggable>();
		GameObject.Find("item1").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item2D(){
		GameObject.Find("item2").AddComponent<Draggable>();
		GameObject.Find("item2").AddComponent<ButtonEffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item3D(){
		GameObject.Find("item3").AddComponent<Draggable>();
		GameObject.Find("item3").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item4D(){
		GameObject.Find("item4").AddComponent<Draggable>();
		GameObject.Find("item4").AddComponent<jellyeffect>();
		// The collider becomes a trigger, so it reports overlaps instead of blocking; stopdrill
		// also re-runs this callback after the first drill run.
		GameObject.Find("item4").GetComponent<BoxCollider>().isTrigger = true;
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item5D(){
		GameObject.Find("item5").AddComponent<Draggable>();
		GameObject.Find("item5").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item6D(){
		GameObject.Find("item6").AddComponent<Draggable>();
		GameObject.Find("item6").AddComponent<ButtonEffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Delays of 0, 0.1 and 0.2 seconds stagger the slide-out. Only btn3, which finishes last,
	/// carries the callback, so nextbtn waits until the whole column has moved.
	/// </summary>
	public void backscene(){
		iTween.MoveTo(GameObject.Find("btn1"), iTween.Hash ("x", -7.01f,"y",0.9980326f,"time", 1f,"easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("btn2"), iTween.Hash ("x", -7.01f,"y",-0.69f,"time", 1f,"delay",0.1f,"easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("btn3"), iTween.Hash ("x", -7.01f,"y",-2.42f,"time", 1f,"delay",0.2f,"easetype", iTween.EaseType.spring,"oncomplete","nextbtn","oncompletetarget",this.gameObject));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void nextbtn(){
		iTween.MoveTo(GameObject.Find("btn4"), iTween.Hash ("x", -3.99213f,"y",0.9980326f,"time", 1f,"easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("btn5"), iTween.Hash ("x", -3.99213f,"y",-0.69f,"time", 1f,"delay",0.1f,"easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("btn6"), iTween.Hash ("x", -3.99213f,"y",-2.42f,"time", 1f,"delay",0.2f,"easetype", iTween.EaseType.spring,"oncomplete","btn4true","oncompletetarget",this.gameObject));
	}
	
	/// <summary>
	/// Enables btn4 at full alpha and adds jellyeffect; hammerbtn and flagbtn do the same for btn5
	/// and btn6.
	/// </summary>
	private void btn4true(){
		GameObject.Find("btn4").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btn4").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("btn4").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// item4 rocks toward 5 degrees and back in a ping-pong loop that never ends on its own; the
	/// Invoke three seconds later is what stops both it and the sound.
	/// </summary>
	public void drillmove(){
		drillcounter++;
		iTween.RotateTo(GameObject.Find("item4"),iTween.Hash("z",5f,"loopType",iTween.LoopType.pingPong,"speed",1000f,"easeType", iTween.EaseType.linear));
		GameObject.Find("drillsound").GetComponent<AudioSource>().Play();
		Invoke("stopdrill",3);
	}
	
	private void stopdrill(){
		// The rotation and scale are reset after stopping, since the ping-pongs can end at any
		// angle and size.
		iTween.Stop(GameObject.Find("item4"));
		GameObject.Find("item4").transform.localRotation = Quaternion.Euler(0f,0f,0f);
		GameObject.Find("item4").transform.localScale = new Vector3(1f,1f,1f);
		GameObject.Find("drillsound").GetComponent<AudioSource>().Stop();
		// A drillcounter of 1 sends item4 back to the spot btn(4) used and re-runs item4D. A count
		// of 2 or more sends it to x 6.234715, where hammerbtn unlocks btn5.
		if(drillcounter == 1){
			iTween.MoveTo(GameObject.Find("item4"), iTween.Hash ("x", 2.765366f,"y",-2.305816f,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete","item4D","oncompletetarget",this.gameObject));
		}
		else{
			iTween.MoveTo(GameObject.Find("item4"), iTween.Hash ("x", 6.234715f,"y",0.001280412f,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete","hammerbtn","oncompletetarget",this.gameObject));
		}
	}
	
	private void hammerbtn(){
		GameObject.Find("btn5").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btn5").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("btn5").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	
	public void hammermove(){
		iTween.RotateTo(GameObject.Find("item5"),iTween.Hash("z",0f,"loopType",iTween.LoopType.pingPong,"time",0.2f,"easeType", iTween.EaseType.linear));
		GameObject.Find("hammersound").GetComponent<AudioSource>().Play();
		StartCoroutine(hammerrotate());
	}
	
	/// <summary>
	/// Waits three seconds, then raises the front sprite's alpha by 0.09 every 0.1 seconds while it
	/// is at most 1; starting from 0, that takes twelve steps and ends at 1.08. Only then is the
	/// hammer stopped, straightened and moved off, and flagbtn unlocks btn6 when it arrives.
	/// </summary>
	private IEnumerator hammerrotate(){
		yield return new WaitForSeconds(3);
		while(GameObject.Find("front").GetComponent<tk2dSprite>().color.a <= 1f){
			GameObject.Find("front").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("front").GetComponent<tk2dSprite>().color.a+0.09f);
			yield return new WaitForSeconds(0.1f);
		}
		iTween.Stop(GameObject.Find("item5"));
		GameObject.Find("item5").transform.localRotation = Quaternion.Euler(0f,0f,0f);
		iTween.MoveTo(GameObject.Find("item5"), iTween.Hash ("x", 6.505085f,"y",-2.506548f,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete","flagbtn","oncompletetarget",this.gameObject));
		GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
	}
	
	private void flagbtn(){
		GameObject.Find("btn6").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btn6").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("btn6").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Also starts endparticles3 and endparticles4; nexteffect adds LeftArrowEffect to next only
	/// once it has landed at the origin.
	/// </summary>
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
	
	/// <summary>
	/// Loads Scene7; nothing in this class calls it directly.
	/// </summary>
	private void next(){
		Application.LoadLevel("Scene7");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

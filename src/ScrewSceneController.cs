/*
 * Runs a scene as a sequence of tweens and button unlocks. Each press handled by btn slides one or
 * two items into place and dims and disables that button. A completion callback then makes the
 * items draggable and plays one of random1 to random14. outobjects swaps the first button column
 * for btn4 and btn5 and enables btn4. Each hammermove call resets obj2: the first five bring it
 * back for another pass, and the sixth sends it away and chains finalbtn, endscene and btneffects,
 * which enables the home, retry and rateus buttons.
 */
using UnityEngine;
public class ScrewSceneController : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares it and it is kept across scene loads; Start resets it to 1.
	/// </summary>
	static public int counter;

	/// <summary>
	/// Counts hammermove calls; from the sixth call on, obj2 is sent away instead of back.
	/// </summary>
	private int screwcounter;
	void Start () {
		counter=1;
		// Only btn1 starts usable; buttons 2 to 5 wait at half alpha.
		for(int i=2;i<=5;i++){
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("btn"+i).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
		}
		screwcounter=0;
	}

	/// <summary>
	/// Handles num 1 to 5, and other values do nothing. For buttons 2 and 4, only the first of the
	/// two moved items carries the callback, which then readies both. Callback names follow the
	/// button, not the item: button 3 moves item4 and ends in item3D, button 4 moves item5 and
	/// item6 and ends in item4D, and button 5 moves obj2 and ends in item5D.
	/// </summary>
	private void btn(int num){
		if(num == 1){
			iTween.MoveTo(GameObject.Find("item1"), iTween.Hash ("x", 3.894362f,"y",-2.69f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item1D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn1"));
			GameObject.Find("btn1").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn1").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 2){
			iTween.MoveTo(GameObject.Find("item2"), iTween.Hash ("x", 3.83f,"y",0.07f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item2D","oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find("item3"), iTween.Hash ("x", 3.82f,"y",-1.85f,"time", 1f,"easetype", iTween.EaseType.spring));
			iTween.Pause(GameObject.Find("btn2"));
			GameObject.Find("btn2").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn2").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn2").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 3){
			iTween.MoveTo(GameObject.Find("item4"), iTween.Hash ("x", 0.34f,"y",-2.99f,"time", 1f,"easetype", iTween.EaseType.spring,"oncomplete","item3D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn3"));
			GameObject.Find("btn3").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn3").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn3").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 4){
			iTween.MoveTo(GameObject.Find("item5"), iTween.Hash ("x", 3.835938f,"y",-0.15f,"time", 1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","item4D","oncompletetarget",this.gameObject));
			iTween.MoveTo(GameObject.Find("item6"), iTween.Hash ("x", 3.86f,"y",-1.94f,"time", 1f,"easetype", iTween.EaseType.spring));
			iTween.Pause(GameObject.Find("btn4"));
			GameObject.Find("btn4").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn4").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn4").GetComponent<tk2dButton>().enabled = false;
		}
		if(num == 5){
			iTween.MoveTo(GameObject.Find("obj2"), iTween.Hash ("x", -0.1201744f,"y",-3.01391f,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete","item5D","oncompletetarget",this.gameObject));
			iTween.Pause(GameObject.Find("btn5"));
			GameObject.Find("btn5").transform.localScale = new Vector2(1f,1f);
			GameObject.Find("btn5").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0.5f);
			GameObject.Find("btn5").GetComponent<tk2dButton>().enabled = false;
		}
	}
	
	private void item1D(){
		GameObject.Find("item1").AddComponent<Draggable>();
		GameObject.Find("item1").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item2D(){
		GameObject.Find("item2").AddComponent<Draggable>();
		GameObject.Find("item2").AddComponent<ButtonEffect>();
		GameObject.Find("item3").AddComponent<Draggable>();
		GameObject.Find("item3").AddComponent<ButtonEffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item3D(){
		GameObject.Find("item4").AddComponent<Draggable>();
		GameObject.Find("item4").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item4D(){
		GameObject.Find("item5").AddComponent<Draggable>();
		GameObject.Find("item5").AddComponent<ButtonEffect>();
		GameObject.Find("item6").AddComponent<Draggable>();
		GameObject.Find("item6").AddComponent<ButtonEffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	private void item5D(){
		GameObject.Find("obj2").AddComponent<Draggable>();
		GameObject.Find("obj2").AddComponent<jellyeffect>();
		// obj2's collider becomes a trigger; hammermove re-runs this callback after each of the
		// first five passes.
		GameObject.Find("obj2").GetComponent<BoxCollider>().isTrigger = true;
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	
	// out all images

	public void outobjects(){
		// Delays of 0, 0.1 and 0.2 seconds stagger the slide-out; btn3, which ends last, starts
		// objects2.
		iTween.MoveTo(GameObject.Find("btn1"), iTween.Hash ("x", -7.01f,"y",0.9980326f,"time", 1f,"easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("btn2"), iTween.Hash ("x", -7.01f,"y",-0.69f,"time", 1f,"delay",0.1f,"easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("btn3"), iTween.Hash ("x", -7.01f,"y",-2.42f,"time", 1f,"delay",0.2f,"easetype", iTween.EaseType.spring,"oncomplete","objects2","oncompletetarget",this.gameObject));
	}
	private void objects2(){
		iTween.MoveTo(GameObject.Find("btn4"), iTween.Hash ("x", -3.99213f,"y",0.9980326f,"time", 1f,"delay",0.1f,"easetype", iTween.EaseType.spring));
		// btn5 ends last, so the btn4 method enables the btn4 button only once both buttons are in
		// place.
		iTween.MoveTo(GameObject.Find("btn5"), iTween.Hash ("x", -3.99213f,"y",-0.69f,"time", 1f,"delay",0.2f,"easetype", iTween.EaseType.spring,"oncomplete","btn4","oncompletetarget",this.gameObject));
	}
	private void btn4(){
		GameObject.Find("btn4").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btn4").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("btn4").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}

	// hammer
	public void hammermove(){
		screwcounter++;
		// Stops any running tween on obj2 and sets the 43.44 degree tilt and scale 1 before it is
		// sent back or away, so the next jellyeffect does not wobble on from a stretched scale.
		iTween.Stop(GameObject.Find("obj2"));
		GameObject.Find("obj2").transform.localRotation = Quaternion.Euler(0f,0f,43.44f);
		GameObject.Find("obj2").transform.localScale = new Vector3(1f,1f,1f);
		// Calls 1 to 5 give screwcounter values 1 to 5, so obj2 springs back to the spot btn(5)
		// used and item5D readies it again. Call 6 and any later call send it to (2.74, -6.04),
		// play a sound and start finalbtn.
		if(screwcounter <=5 ){
			iTween.MoveTo(GameObject.Find("obj2"), iTween.Hash ("x", -0.1201744f,"y",-3.01391f,"time", 1f,"easetype", iTween.EaseType.spring,"oncomplete","item5D","oncompletetarget",this.gameObject));
		}
		else{
			iTween.MoveTo(GameObject.Find("obj2"), iTween.Hash ("x", 2.74f,"y",-6.04f,"time", 1f,"easetype", iTween.EaseType.linear,"oncomplete","finalbtn","oncompletetarget",this.gameObject));
			GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		}
	}

	// out buttons
	private void finalbtn(){
		// Both remaining buttons slide out; btn5 leaves 0.1 seconds later, and its arrival starts
		// endscene.
		iTween.MoveTo(GameObject.Find("btn4"),iTween.Hash("x",-6.63f,"y",0.9980326f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("btn5"),iTween.Hash("x",-6.63f,"y",-0.69f,"time",1f,"delay",0.1f,"easetype",iTween.EaseType.linear,"oncomplete","endscene","oncompletetarget",this.gameObject));
	}

	// end scene

	public void endscene(){
		// The three result buttons arrive after delays of 0.1, 0.3 and 0.5 seconds; rateus lands
		// last, so btneffects waits for all three before enabling them.
		iTween.MoveTo(GameObject.Find("home"),iTween.Hash("x",-1.51975f,"y",-0.538245f,"time",1f,"delay",0.1f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("retry"),iTween.Hash("x",0.16f,"y",-0.538245f,"time",1f,"delay",0.3f,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("rateus"),iTween.Hash("x",1.87f,"y",-0.538245f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","btneffects","oncompletetarget",this.gameObject));
		for(int i=3;i<=4;i++){
			GameObject.Find("endparticles"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("task3").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Turns the three buttons on, gives each a ButtonEffect and asks TsAdsManager to show a
	/// Chartboost ad.
	/// </summary>
	private void btneffects(){
		GameObject.Find("home").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("retry").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("rateus").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("home").AddComponent<ButtonEffect>();
		GameObject.Find("retry").AddComponent<ButtonEffect>();
		GameObject.Find("rateus").AddComponent<ButtonEffect>();
		TsAdsManager.ShowChartboost ();
	}
	/// <summary>
	/// Loads Scene1, while retry loads Scene2 and rateus hands off to TsAdsManager.RateUs.
	/// </summary>
	private void home(){
		Application.LoadLevel("Scene1");
	}
	private void retry(){
		Application.LoadLevel("Scene2");
	}
	private void rateus(){
		TsAdsManager.RateUs();
	}
	// Update is called once per frame
	void Update () {
	
	}
}

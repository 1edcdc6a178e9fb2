/*
 * Runs a rabbit tooth-brushing routine of thirteen timed steps, one brush object per step. iTween
 * tweens that scale or move this object to where it already is serve as timers, and each tween's
 * oncomplete message calls the next method with the next step index. That gives the loop
 * startBrush → tipBrush → realStartBrush → brushSuccess, LaterStartBrush or startBrush. Step 3
 * halts at a water prompt until continueStep2 runs it again. In mode 2 each step first gets a
 * grow-and-pulse preview. Static CurrentIndex and brushtimes expose the live step and its
 * remaining brush time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RabbitBrushController : MonoBehaviour {
	public GameObject[] brushes;
	/// <summary>
	/// Per-step brushing budget in seconds. Start rebuilds it from times and notBrush draws it
	/// down; it is static so other scripts can read it without a reference.
	/// </summary>
	public static float[] brushtimes= {12, 12, 12, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10};
	public static string brushtimesstr;
	/// <summary>
	/// The base durations add up to 136 seconds, the constant Start subtracts when spreading extra
	/// game time over the steps.
	/// </summary>
	public int[] times= {12, 12, 12, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10};
	/// <summary>
	/// brushSuccess draws one of these audio ids with Random.Range(0,6), which covers indices 0 to
	/// 5, so the array must keep six entries.
	/// </summary>
	private int[] successSound={19,21,22,23,24,26};
	public GameObject tooth1 = null;
	public GameObject tooth2 = null;
	GameObject water1 = null;
	GameObject water2 = null;
	GameObject success = null;
	GameObject failure = null;
	private TimeHandler timeHandler;
	GameObject before_2 = null;
	GameObject before_1 = null;
	GameObject topTooth_1 = null;
	GameObject topTooth_2 = null;
	public static int CurrentIndex=0;
	/// <summary>
	/// While false, step 3 stops at the water prompt; continueStep2 sets it true so that step runs
	/// through, and initState clears it again.
	/// </summary>
	private bool ingore = false;
	/// <summary>
	/// Holds the step index across the 1.5 s Invoke in LaterStartBrush, because Invoke cannot pass
	/// arguments.
	/// </summary>
	private int tmpIndex;
	void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (topTooth_1 == null) {
			topTooth_1 = GameObject.Find ("toptooth_0");
		}
		if (topTooth_2 == null) {
			topTooth_2 = GameObject.Find ("toptooth_1");
		}
		topTooth_1.SetActive (false);
		topTooth_2.SetActive (false);
		if (before_1 == null) {
			before_1 = GameObject.Find ("before_1");
		}
		if (before_2 == null) {
			before_2 = GameObject.Find ("before_2");
		}
		before_2.SetActive (false);
		water1 = GameObject.Find ("Water1");
		success = GameObject.Find ("RabbitMask/scale/Success");
		failure = GameObject.Find ("RabbitMask/scale/Failure");
		water1.SetActive (false);
		success.SetActive (false);
		failure.SetActive (false);
		// Spreads the gap between the total game time and the 136 s base evenly over 13 steps with
		// integer division: a total of 162 gives 26/13 = 2 extra seconds per step, while 150 gives
		// 14/13 = 1.
		int extraTime = (GameMainUtil.totalGameTime - 136) / 13;
		for(int i=0;i<times.Length;i++){
			times[i]=times[i]+extraTime;
			brushtimes[i]=times[i];
		}
		timeHandler = GameObject.Find ("Time").GetComponent<TimeHandler> ();
		timeHandler.setFirstTime ();
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void initStartBrush(){
		startBrush (0);
	}
	private void play10(){
		AudioController.Play(10);
	}
	/// <summary>
	/// Prepares a step: clears last step's feedback, plays its prompt, updates tooth visuals for
	/// the step just finished, then starts brushing at once or, in mode 2, after a preview.
	/// </summary>
	private void tipBrush(int index){
		CurrentIndex=index;
		
		success.SetActive (false);
		failure.SetActive (false);
		isFailing = false;
		if (index < 3) {
			if(index==1){
				// The integer overload excludes the maximum, so ms is 0 or 1, an even pick between
				// the two prompts.
				int ms=Random.Range(0,2);
				if(ms==0){
					AudioController.Play (15);
				}else{
					AudioController.Play (8);
				}
			}else{
				// Step 0 plays sound 7 and step 2 plays sound 9.
				AudioController.Play(index + 7);
			}
		}
		if (index == 3) {
			before_1.SetActive (false);
			before_2.SetActive (true);
			
			tooth1.SetActive (false);
			tooth2.SetActive (true);
			// Returning here leaves the routine waiting on the water prompt; no timer is started
			// until continueStep2 calls startBrush(3) with ingore set.
			if (!ingore) {
				Invoke("play10",1f);
				brushes [index - 1].SetActive (false);
				water1.SetActive (true);
				return;
			}
		}
		if (index > 0) {
			brushes [index - 1].SetActive (false);
			if (index < 3) {
				// Marks the tooth just finished as clean: index 2 sets tooth_close_1 to clean
				// sprite 1.
				finish_clean ("tooth_close_" + (index - 1), index-1);
			} else if (index == 4 || index==6 || index==10) {
				
			}else if(index==5 || index==11){
				AudioController.Play(14);
				
			}else if (index == 7) {
				AudioController.Play(12);
				topTooth_1.SetActive (true);
				finish_open_0 ();
			} else if (index == 8) {
				AudioController.Play(14);
				topTooth_1.SetActive (false);
				topTooth_2.SetActive (true);
			} else if (index == 9) {
				AudioController.Play(9);
				topTooth_1.SetActive (false);
				topTooth_2.SetActive (false);
			} else if (index == 12) {
				
				
				
				finish_open_1 ();
			}
		}
		if(GameMainUtil.mode==2){
			if(index>0){
				rabbitGrow();
			}
			// Cover objects are numbered from 1, so step 0 pulses cover_index_1.
			GameObject cover=GameObject.Find("cover_index_"+(index+1));
			ScaleSelfPingpong script=cover.GetComponent<ScaleSelfPingpong>();
			script.startScale();

			// A 5 s tween to the current scale changes nothing visible; it only delays
			// realStartBrush for the preview.
			Hashtable ht=new Hashtable();
			ht.Add("scale",transform.localScale);
			ht.Add("time",5);
			ht.Add("oncomplete","realStartBrush");
			ht.Add("oncompleteparams",index);
			iTween.ScaleTo(gameObject,ht);
			
			// This 2 s no-op move reveals the brush through tipShowBrush, three seconds before
			// brushing starts.
			Hashtable ht2=new Hashtable();
			ht2.Add("y",transform.localPosition.y);
			ht2.Add("islocal",true);
			ht2.Add("time",2);
			ht2.Add("oncomplete","tipShowBrush");
			ht2.Add("oncompleteparams",index);
			iTween.MoveTo(gameObject,ht2);
		}else{
			realStartBrush(index);
		}

	}
	private void tipShowBrush(int index){
		GameObject b=brushes[index];
		b.SetActive(true);
	}
	/// <summary>
	/// 开始刷牙动画
	/// </summary>
	/// <param name="index">Index.</param>
	private void startBrush(int index){
		tipBrush(index);

	}
	private void realStartBrush(int index){
		// Restores normal time in case the game was slowed or paused before this step.
		Time.timeScale=1f;
		GameMainUtil.GameState=GameState.Playing;
		if(GameMainUtil.mode==2 && index>0){
			rabbitSmall();
		}
		GameObject b=brushes[index];
		b.SetActive(true);
		// The HUD timer and this tween share the same step duration.
		timeHandler.setCurrentTime(times[index]);
		Hashtable ht=new Hashtable();
		ht.Add("scale",transform.localScale);
		ht.Add("time",times[index]);
		
		// The chosen callback decides how the step ends: steps 0–2, 6 and 8 show success feedback,
		// steps 3, 5, 9 and 11 go through a 1.5 s delay, and the rest go straight to the next
		// step.
		if(index<brushes.Length-1){
			
			if(index<3 || index==6 || index==8 ){
				ht.Add("oncomplete","brushSuccess");
				ht.Add("oncompleteparams",index+1);
			}else if(index==3 || index==5 || index==9 || index==11){
				ht.Add("oncomplete","LaterStartBrush");
				ht.Add("oncompleteparams",index+1);
			}else{
				ht.Add("oncomplete","startBrush");
				ht.Add("oncompleteparams",index+1);
			}
		}else{
			// The last step schedules no follow-up and only flags the timer, which handles the end
			// of the routine.
			timeHandler.isLast = true;
		}
		iTween.ScaleTo(gameObject,ht);
	}

	/// <summary>
	/// Plays a cue, then starts step index 1.5 s later through later().
	/// </summary>
	public void LaterStartBrush(int index){
		AudioController.Play(13);
		
		tmpIndex=index;
		Invoke("later",1.5f);
	}
	public void later(){
		startBrush(tmpIndex);
	}
	/// <summary>
	/// Resumes the paused timer tweens, so the step sequence continues from where it stopped.
	/// </summary>
	public void resume(){
		iTween.Resume(gameObject);
	}
	private bool isFailing = false;

	/// <summary>
	/// Takes one frame's time off the current step's budget; the bounds check stops an index past
	/// the last step from throwing.
	/// </summary>
	public void notBrush(){
		if(CurrentIndex>=brushtimes.Length){
			return;
		}
		brushtimes[CurrentIndex]-=Time.deltaTime;
		
	}
	public void brushFailure(){
		topTooth_1.SetActive (false);
		topTooth_2.SetActive (false);
		// Only the first failure per step acts; tipBrush clears the flag when the next step
		// starts.
		if (isFailing) {
			return;
		}
		isFailing = true;
		AudioController.Play (16);
		if(CurrentIndex>=brushtimes.Length){
			return;
		}
		brushes [CurrentIndex].SetActive (false);
		failure.SetActive (true);
		Hashtable ht=new Hashtable();
		ht.Add("scale",transform.localScale);
		ht.Add("time",4);
		ht.Add("oncomplete","startBrush");
		
		// A failure does not repeat the step; after 4 s the routine moves on to the next one.
		ht.Add("oncompleteparams",CurrentIndex+1);
		iTween.ScaleTo(gameObject,ht);
	}
	public void brushSuccess(int index){
		// If the timer flagged a failure during this step, failure feedback replaces success and
		// the flag is cleared.
		if (timeHandler.fail) {
			timeHandler.fail = false;
			brushFailure();
			return ;
		}
		topTooth_1.SetActive (false);
		topTooth_2.SetActive (false);
		// Index 9 follows step 8 and gets its own sound instead of a random one.
		if(index==9){
			AudioController.Play(25);
		}else{
			int ms=Random.Range(0,6);
			AudioController.Play (successSound[ms]);
		}
		brushes [index - 1].SetActive (false);
		success.SetActive (true);
		Hashtable ht=new Hashtable();
		ht.Add("scale",transform.localScale);
		ht.Add("time",2);
		ht.Add("oncomplete","startBrush");
		ht.Add("oncompleteparams",index);
		iTween.ScaleTo(gameObject,ht);
	}
	/// <summary>
	/// Resumes after the water prompt: plays a cue after 3 s and reruns step 3 with ingore set so
	/// it no longer stops.
	/// </summary>
	public void continueStep2(){
		Time.timeScale=1f;
		Hashtable ht=new Hashtable();
		ht.Add("scale",transform.localScale);
		ht.Add("time",3);
		ht.Add("oncomplete","playNextSound");
		iTween.ScaleTo(gameObject,ht);
		ingore = true;
		water1.SetActive (false);

		startBrush (3);
	}
	
	/// <summary>
	/// Enlarges the rabbit container to three times its TweenScale target and moves it to y 0 over
	/// one second; rabbitSmall reverses this.
	/// </summary>
	public void rabbitGrow(){
		GameObject root=GameObject.Find("RabbitRoot/container");
		TweenScale scale=root.GetComponent<TweenScale>();
		Hashtable ht=new Hashtable();
		ht.Add("scale",scale.to*3f);
		ht.Add("time",1);
		iTween.ScaleTo(root,ht);

		Hashtable ht2=new Hashtable();
		ht2.Add("islocal",true);
		ht2.Add("y",0);
		ht2.Add("time",1);
		iTween.MoveTo(root,ht2);

	}
	/// <summary>
	/// Returns the container to the scale and y position stored as its TweenScale and TweenPosition
	/// targets.
	/// </summary>
	public void rabbitSmall(){
		GameObject root=GameObject.Find("RabbitRoot/container");
		TweenScale scale=root.GetComponent<TweenScale>();
		Hashtable ht=new Hashtable();
		ht.Add("scale",scale.to);
		ht.Add("time",1);
		iTween.ScaleTo(root,ht);
		
		TweenPosition pos=root.GetComponent<TweenPosition>();
		Hashtable ht2=new Hashtable();
		ht2.Add("islocal",true);
		ht2.Add("y",pos.to.y);
		ht2.Add("time",1);
		iTween.MoveTo(root,ht2);
	}
	public void playNextSound(){
		AudioController.Play (12);
	}
	#region toothActions
	public Sprite[] dirtytoothes;
	public Sprite[] cleantoothes;
	
	public void finish_close_0(){
		finish_clean ("tooth_close_0", 0);
	}
	
	public void finish_close_1(){
		finish_clean ("tooth_close_1", 1);
	}
	
	public void finish_close_2(){
		finish_clean ("tooth_close_2", 2);
		
	}
	
	public void finish_open_0(){
		finish_clean ("tooth_open_0", 3);
		
	}
	
	public void finish_open_1(){
		finish_clean ("tooth_open_1", 4);
		
	}
	
	
	/// <summary>
	/// Looks the tooth up by name and gives its UI Image the clean sprite; open_0 and open_1 use
	/// sprites 3 and 4 after the three closed teeth.
	/// </summary>
	void finish_clean(string sname,int index){
		GameObject obj = GameObject.Find (sname);
		obj.GetComponent<Image> ().sprite = cleantoothes [index];
		
	}
	
	void initTooth(string sname,int index){ 
		GameObject obj = GameObject.Find (sname);
		obj.GetComponent<Image> ().sprite = dirtytoothes [index];
	}
	
	
	#endregion
	
	#region reset_part
	
	/// <summary>
	/// Puts visuals back to the start of a run, finding objects by name if Start has not run yet.
	/// </summary>
	public void initState(){
		
		if (before_1 == null) {
			before_1 = GameObject.Find ("before_1");
		}
		if (before_2 == null) {
			before_2 = GameObject.Find ("before_2");
		}
		if (topTooth_1 == null) {
			topTooth_1 = GameObject.Find ("toptooth_0");
		}
		if (topTooth_2 == null) {
			topTooth_2 = GameObject.Find ("toptooth_1");
		}
		
		before_1.SetActive (true);
		before_2.SetActive (false);
		
		topTooth_1.SetActive (false);
		topTooth_2.SetActive (false);
		
		foreach (GameObject b in brushes) {
			b.SetActive(false);
		}
		
		tooth1.SetActive (true);
		tooth2.SetActive (false);
		// Step 3 stops for the water again on the next run.
		ingore = false;
	}
	
	/// <summary>
	/// Freezes this object's timer tweens, which holds the whole step sequence in place.
	/// </summary>
	public void pause(){
		iTween.Pause (gameObject);
	}
	#endregion
}

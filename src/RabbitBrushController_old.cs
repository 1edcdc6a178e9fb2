/*
 * Runs the rabbit brushing steps with SpriteRenderer teeth. startBrush both prepares each step and
 * starts its timer: an iTween move toward x 0 that lasts the step's duration, whose oncomplete
 * message calls brushSuccess or startBrush with the next index. Step 3 waits at the water prompt
 * until continueStep2 runs it again. There is no preview mode and no delayed step, and
 * brushSuccess does not check the timer for failure.
 */
using UnityEngine;
using System.Collections;

public class RabbitBrushController_old : MonoBehaviour {

	public GameObject[] brushes;
	public Sprite BgSprite;
	public Sprite OldBgSprite;
	/// <summary>
	/// Step durations in seconds, one per brush, used both for the HUD timer and the move tween.
	/// </summary>
	private int[] times= {10, 10, 10, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6};
	public GameObject tooth1;
	public GameObject tooth2;
	
	GameObject water1;
	GameObject water2;
	GameObject success;
	GameObject failure;
	
	private TimeHandler timeHandler;
	GameObject before_2;
	GameObject before_1;
	GameObject topTooth_1;
	GameObject topTooth_2;
	/// <summary>
	/// While false, step 3 stops at the water prompt; continueStep2 sets it true and initState
	/// clears it.
	/// </summary>
	private bool ingore;
	// Use this for initialization
	void Start () {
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
		water2 = GameObject.Find ("Water2");
		success = GameObject.Find ("RabbitRoot/Success");
		failure = GameObject.Find ("RabbitRoot/Failure");
		water1.SetActive (false);
		water2.SetActive (false);
		success.SetActive (false);
		failure.SetActive (false);
		timeHandler = GameObject.Find ("Time").GetComponent<TimeHandler> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void initStartBrush(){
		startBrush (0);
	}
	
	/// <summary>
	/// Step in progress; brushFailure uses it to hide the right brush and pick the next step.
	/// </summary>
	private int currentIndex;
	/// <summary>
	/// Hides the last step's feedback and brush, updates tooth visuals for the finished step, shows
	/// this step's brush and starts its timer tween.
	/// </summary>
	private void startBrush(int index){
		currentIndex=index;
		success.SetActive (false);
		failure.SetActive (false);
		isFailing = false;
		if (index < 3) {
			// Steps 0, 1 and 2 play prompts 7, 8 and 9.
			AudioController.Play(index+7);
		}
		if (index == 3) {
			before_1.SetActive (false);
			before_2.SetActive (true);
			
			tooth1.SetActive (false);
			tooth2.SetActive (true);
			// The early return leaves step 3 without a timer until continueStep2 calls
			// startBrush(3) again.
			if (!ingore) {
				AudioController.Play (10);
				brushes [index - 1].SetActive (false);
				water1.SetActive (true);
				return;
			}
		}
		if (index > 0) {
			brushes [index - 1].SetActive (false);
			if (index < 3) {
				finish_clean ("tooth_close_" + (index - 1), index-1);
			} else if (index == 7) {
				
				topTooth_1.SetActive (true);
				finish_open_0 ();
			} else if (index == 8) {
				
				topTooth_1.SetActive (false);
				topTooth_2.SetActive (true);
			} else if (index == 9) {
				
				topTooth_1.SetActive (false);
				topTooth_2.SetActive (false);
			} else if (index == 12) {
				
				
				
				finish_open_1 ();
			}
		}
		GameObject b=brushes[index];
		b.SetActive(true);
		
		timeHandler.setCurrentTime(times[index]);
		
		Hashtable ht=new Hashtable();
		// The tween's duration is the step timer, and its oncomplete advances the routine.
		ht.Add("x",0);
		ht.Add("time",times[index]);
		
		// Steps 0–2, 6 and 8 end with success feedback, the others go straight to the next step,
		// and the last step only flags the timer.
		if(index<brushes.Length-1){
			
			if(index<3 || index==6 || index==8 ){
				ht.Add("oncomplete","brushSuccess");
				ht.Add("oncompleteparams",index+1);
			}else{
				ht.Add("oncomplete","startBrush");
				ht.Add("oncompleteparams",index+1);
			}
		}else{
			timeHandler.isLast = true;
		}
		iTween.MoveTo(gameObject,ht);
	}
	private bool isFailing = false;
	public void brushFailure(){
		topTooth_1.SetActive (false);
		topTooth_2.SetActive (false);
		// Only the first failure per step acts until startBrush clears the flag.
		if (isFailing) {
			return;
		}
		isFailing = true;
		AudioController.Play (16);
		brushes [currentIndex].SetActive (false);
		failure.SetActive (true);
		Hashtable ht=new Hashtable();
		ht.Add("x",0);
		ht.Add("time",4);
		ht.Add("oncomplete","startBrush");
		// After 4 s the routine continues with the following step, not the failed one.
		ht.Add("oncompleteparams",currentIndex+1);
		iTween.MoveTo(gameObject,ht);
	}
	/// <summary>
	/// Shows success for the step before index, then starts step index after 2 s.
	/// </summary>
	public void brushSuccess(int index){
		topTooth_1.SetActive (false);
		topTooth_2.SetActive (false);
		AudioController.Play (19);
		brushes [index - 1].SetActive (false);
		success.SetActive (true);
		Hashtable ht=new Hashtable();
		ht.Add("x",0);
		ht.Add("time",2);
		ht.Add("oncomplete","startBrush");
		ht.Add("oncompleteparams",index);
		iTween.MoveTo(gameObject,ht);
	}
	#region buttons
	/// <summary>
	/// Closes the water prompt and reruns step 3 with ingore set so it proceeds.
	/// </summary>
	public void continueStep2(){
		ingore = true;
		water1.SetActive (false);
		startBrush (3);
	}
	
	#endregion
	
	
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
	/// Swaps the named tooth's SpriteRenderer to its clean sprite.
	/// </summary>
	void finish_clean(string sname,int index){
		GameObject obj = GameObject.Find (sname);
		obj.GetComponent<SpriteRenderer> ().sprite = cleantoothes [index];
		
	}
	
	void initTooth(string sname,int index){ 
		GameObject obj = GameObject.Find (sname);
		obj.GetComponent<SpriteRenderer> ().sprite = dirtytoothes [index];
	}
	
	
	#endregion
	
	#region reset_part
	
	public void initState(){
		print ("init--rabbitbrush--state");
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
		// Restores the first background sprite before the background is shown again.
		SpriteRenderer sr = before_1.GetComponent<SpriteRenderer> ();
		sr.sprite = OldBgSprite;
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
	
	public void pause(){
		iTween.Pause (gameObject);
	}
	#endregion
}

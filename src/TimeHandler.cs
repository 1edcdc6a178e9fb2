/*
 * Runs the game round's countdown and its lifecycle. Start loads box progress and calls startGame,
 * which resets the rabbit and canvas at once and, after a 10-second Invoke, clears bugs and
 * bullets and starts the timer. Update counts down only while GameMainUtil.GameState is not Pause
 * and shows the remaining time as "MM : SS". At zero it shows success on the last segment and
 * otherwise pauses. showSuccess records today's play, awards a box item and uploads brushing
 * times.
 */
using UnityEngine;
using System.Collections;

public class TimeHandler : MonoBehaviour {

	public float time = 0;
	GameObject cover;
	int currentTotalTime = 120;
	RabbitBrushController rbc;

	GameObject rabbit;

	public bool fail = false;

	bool isPlayJishiqi = false;
	public bool isHalf = false;
	public bool isLast = false;
	void Awake () {
		currentTotalTime = GameMainUtil.totalGameTime * 60;
		SecondsToTime (currentTotalTime);
		Time.timeScale = 1;
		cover = GameObject.Find ("OtherInterface/cover");
		rbc = GameObject.Find ("RabbitContainer").GetComponent<RabbitBrushController>();
	}

	public void setFirstTime() {
		currentTotalTime = rbc.times [0];
		SecondsToTime (currentTotalTime);
	}

	void Start () {
		BoxMainUtil.ReadSetting ();
		GameObject.Find ("env_bg").GetComponent<BackgroundController> ().changeBg ();
		GetComponent<GUIText> ().fontSize = (int)(GetComponent<GUIText> ().fontSize * GameMainUtil.GameScale);
		isHalf = false;
		rabbit = GameObject.Find ("RabbitRoot");
		startGame ();
	}

	void Update () {
		if (GameMainUtil.GameState == GameState.Pause)
						return;
		time += Time.deltaTime;
		// Elapsed time is cut to whole seconds, so with a total of 120 and 3.7 seconds elapsed the
		// display reads 117.
		int localTime = currentTotalTime - (int)time;
		SecondsToTime (localTime);

		// The flag plays the countdown sound only once across the several frames spent at 4, and
		// it is cleared again at zero.
		if (localTime == 4 && !isPlayJishiqi) {
			isPlayJishiqi = true;
			AudioController.PlayJishiqi();
		}
		// showSuccess sets the Pause state, so the early return above keeps this block from
		// running again on the next frame.
		if (localTime <= 0) {
			isPlayJishiqi = false;
			if(isLast) {
				GameMainUtil.audioController.playSuccess();
				showSuccess ();
			}else {
				GameMainUtil.GameState = GameState.Pause;
			}
		}
	}

	/// <summary>
	/// Splits seconds into padded minutes and seconds, so 125 gives "02 : 05". Minutes above 60 are
	/// shown as 59.
	/// </summary>
	void SecondsToTime (int second)
	{
		int minute = second / 60;
		string minuteStr = string.Empty;
		if(minute == 0){
			minuteStr = "00";
		}
		else if(minute <10) {
				minuteStr = "0"+minute ;
		} else if(minute > 60) {
			minuteStr = "59";
		}
		else {
			minuteStr = minute + string.Empty;
		}
		
		int newSecond = second - minute*60;
		
		string secondStr = string.Empty;
		if(newSecond == 0){
			secondStr = "00";
		}
		else if(newSecond <10) {
			secondStr = "0"+newSecond ;
		} else {
			secondStr = newSecond + string.Empty;
		}
		GetComponent<GUIText> ().text = minuteStr+" : "+secondStr;
	}

	/// <summary>
	/// restart sets the scene up at once, and the real start follows 10 seconds later through
	/// Invoke, which runs on scaled time, so pausing with timeScale 0 delays it.
	/// </summary>
	public void startGame() {
		restart ();
		DelayStart ();
	}

	IEnumerator wait(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		GameMainUtil.rabbitCanvasController.TweenCamera ();
	} 
	public void showTinyFailure ()
	{
		GameMainUtil.GameState = GameState.Pause;
		rbc.brushFailure ();
	}

	public void restart() {

		GameMainUtil.failTime = 0;
		isLast = false;
		rbc.initState ();
		Time.timeScale = 1;
		GameMainUtil.rabbitRoot.SetActive (true);
		GameMainUtil.rabbitCanvasController.initCanvas ();
		StartCoroutine(wait(1.0f));


		AudioController.playBg ();
	}

	/// <summary>
	/// Starts a new countdown segment: elapsed time is zeroed and the state is set to Playing, so
	/// Update counts down from t.
	/// </summary>
	public void setCurrentTime(int t) {
		CannonController.nofireTime = 0;
		currentTotalTime = t;
		GameMainUtil.GameState = GameState.Playing;
		time = 0;
	}

	public void DelayStart() {
		Invoke ("realRestart",10f);
	}

	public void realRestart(){
		if (cover != null) {
			cover.SetActive(false);
		}
		currentTotalTime = GameMainUtil.totalGameTime;
		isHalf = false;
		//delete bugs and bullets
		removeBugsAndBullets();
		reallyStart ();
	}

	public void reallyStart() {
		rbc.initStartBrush ();
		time = 0;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so destroying children while looping over them
	/// is allowed.
	/// </summary>
	public static void removeBugsAndBullets() {
		GameObject bugs = GameObject.Find ("Bugs");
		foreach (Transform child in bugs.transform) {
			Destroy(child.gameObject);
		}

		GameObject bullets = GameObject.Find ("Bullets");
		foreach (Transform child in bullets.transform) {
			Destroy(child.gameObject);
		}
	}

	public void pause() {
		rbc.pause ();
		if (cover != null) {
			cover.SetActive(true);
		}
		GameMainUtil.GameState = GameState.Pause;
		
		// With timeScale at 0, Time.deltaTime is also zero, and the Pause state makes Update
		// return before it reads it.
		Time.timeScale = 0;
		AudioController.stopBg ();
	}
	
	public void resume() {
		if (cover != null) {
			cover.SetActive(false);
		}
		Time.timeScale = 1;
		GameMainUtil.GameState = GameState.Playing;
		
		rbc.resume ();
		AudioController.resumeBg ();
	}

	public void showFailure() {
		AudioController.Play (20);
		removeRabbitRoot ();
		pause ();
		removeBugsAndBullets ();
		GameMainUtil.GameState = GameState.Pause;
		GameMainUtil.audioController.playFail ();
		GameMainUtil.failureInterfaceTween.Play (true);
	}

	public void hideRabbitRoot(){
				// A destroyed object compares equal to null in Unity, so after removeRabbitRoot
				// the root is looked up again by name.
				if (rabbit == null) {
						rabbit = GameObject.Find ("RabbitRoot");
				}
				if (rabbit != null) {
						rabbit.SetActive (false);
				}
	}

	public void resumeRabbitRoot(){
				if (rabbit == null) {
						rabbit = GameObject.Find ("RabbitRoot");
				}
				if (rabbit != null) {
						rabbit.SetActive (true);
				}
	}


	void removeRabbitRoot() {
		Destroy (rabbit);
	}

	public void showSuccess () {
		GameObject.Find ("OtherInterface/BtnPause").SetActive (false);
		AudioController.Play (17);
		removeRabbitRoot ();
		pause ();
		removeBugsAndBullets ();
		
		GameMainUtil.GameState = GameState.Pause;
		
		UILabel bugDestoried = GameObject.Find("SuccessInterface/BugNum").GetComponent<UILabel>();
		bugDestoried.text = GameMainUtil.BugDestoried+string.Empty;
		GameMainUtil.BugDestoried = 0;
		
		
		GameMainUtil.successInterfaceTween.Play (true);
		
		int month = System.DateTime.Now.Month;
		
		int day = System.DateTime.Now.Day;
		
		// The record key is year-month-day with month and day padded to two digits, so month 3
		// becomes "03".
		string date = System.DateTime.Now.Year + "-" + (month>9?(string.Empty + month) : ("0"+month)) + "-" + ( day > 9 ? (string.Empty + day) : ("0" + day));
		
		if (GameMainUtil.recordMap.ContainsKey (date)) {
			int num = int.Parse (GameMainUtil.recordMap [date].ToString ());
			num ++;
			GameMainUtil.recordMap[date] = num;
		} else {
			GameMainUtil.recordMap.Add(date, 1);
		}
		
		GameMainUtil.SaveSetting ();

		// The box file is read before NewItem so the new slot is chosen from saved progress, and
		// NewItem then saves it.
		BoxMainUtil.ReadSetting ();
		BoxMainUtil.NewItem ();
		SuccessController sc = GameObject.Find ("SuccessInterface").GetComponent<SuccessController> ();
		sc.showBox ();
	
		float[] brushtimes = RabbitBrushController.brushtimes;
		// Joins the first 13 brushing times with commas for the upload below. Every platform other
		// than Android uses the iOS handler.
		RabbitBrushController.brushtimesstr =  (brushtimes[0]  + ","+brushtimes [1] + ","
		 + brushtimes [2] + "," + brushtimes [3] + "," + brushtimes [4] + "," + brushtimes [5]+ "," 
		 + brushtimes [6] + "," + brushtimes [7] + "," + brushtimes [8] + "," + brushtimes [9]+ "," 
		 + brushtimes [10] + "," + brushtimes [11] + "," + brushtimes [12] );
		
		if (Application.platform == RuntimePlatform.Android) { 
			AndroidHandler_Orgin.uploadData ();
		} else {
			IOSHandler.uploadData();
		}
	}

}

/*
 * Drives the index screen. Start loads box and game settings, fills in the user name, head and
 * theme, and caches the tweens and the time buttons. showConfig copies GameMainUtil settings into
 * the toggles and time label, then slides the config panel in. plusTime and minutTime step
 * currentTime between 136 and 266. confirmChange writes the toggles and currentTime back and saves
 * them. changeMode does nothing until showConfig has set inited.
 */
using UnityEngine;

public class IndexMainUtil : MonoBehaviour {

	private UITweener configInterfaceTween;
	private UITweener bluetoothInterfaceTween;
	private UIButton plusBtn;
	private UIButton minusBtn;
	private bool inited;
	/// <summary>
	/// The working total game time in seconds; confirmChange alone commits it to
	/// GameMainUtil.totalGameTime.
	/// </summary>
	private int currentTime = 136;

	// Use this for initialization
	void Start () {

		Global.toLoadScene = "GameScene";
		BoxMainUtil.ReadSetting();
		GameMainUtil.ReadSetting();

		UILabel userInfoLabel = GameObject.Find ("UserName").GetComponent<UILabel>();
		userInfoLabel.text = Global.uname + ",你好!";
		
		// modify ui
		int boxNum = BoxMainUtil.boxNum;
		if (boxNum > 1) {
			UISprite indexBg = GameObject.Find ("IndexBg").GetComponent<UISprite>();
			indexBg.spriteName = "bg_2";
		}
		UISprite userHead = GameObject.Find ("UserHead").GetComponent<UISprite>();
		if (Global.uhead == "boy") {
			userHead.spriteName = "boy_head";
		} else {
			userHead.spriteName = "girl_head";
		}

		UISprite themeBg = GameObject.Find ("IndexBg").GetComponent<UISprite>();
		themeBg.spriteName = "bg_" + Global.utheme;

		GameObject configGameObject = GameObject.Find("ConfigInterface");
		configInterfaceTween = configGameObject.GetComponent("TweenPosition") as UITweener;

		GameObject bluetoothGameObject = GameObject.Find("OpenBluetoothInterface");
		bluetoothInterfaceTween = bluetoothGameObject.GetComponent("TweenPosition") as UITweener;

		plusBtn = GameObject.Find("plusBtn").GetComponent<UIButton>();
		minusBtn = GameObject.Find("minusBtn").GetComponent<UIButton>();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void confirmChange() {
		
		UIToggle CheckQiMen = GameObject.Find("CheckQiMen").GetComponent<UIToggle>();
		UIToggle CheckShiZhan = GameObject.Find("CheckShiZhan").GetComponent<UIToggle>();

		// QiMen wins if both toggles are on, and with neither on the mode falls to 2.
		if (CheckQiMen.value == true) {
			GameMainUtil.mode = 0;
		} else if (CheckShiZhan.value == true) {
			GameMainUtil.mode = 1;
		} else {
			GameMainUtil.mode = 2;
		}

		
		UIToggle CheckSound = GameObject.Find("CheckSound").GetComponent<UIToggle>();
		GameMainUtil.soundOn = CheckSound.value;

		UIToggle CheckSimple = GameObject.Find("CheckSimple").GetComponent<UIToggle>();
		UIToggle CheckMiddle = GameObject.Find("CheckMiddle").GetComponent<UIToggle>();
		UIToggle CheckHard = GameObject.Find("CheckHard").GetComponent<UIToggle>();

		// Difficulty is 1 to 3, and 3 applies when neither Simple nor Middle is on.
		if (CheckSimple.value == true) {
			GameMainUtil.gameDifficult = 1;
		} else if (CheckMiddle.value == true) {
			GameMainUtil.gameDifficult = 2;
		} else {
			GameMainUtil.gameDifficult = 3;
		}

		GameMainUtil.totalGameTime = currentTime;

		// Saves before the panel slides out.
		GameMainUtil.SaveSetting();

		configInterfaceTween.Play(false);
	}

	public void checkBluetooth() {
		// Always uses the IndexAndroidHandler on AndroidHolder, which sets its startGame flag and
		// checks the connection.
		IndexAndroidHandler ind = GameObject.Find ("AndroidHolder").GetComponent<IndexAndroidHandler> ();
		ind.CheckBluetooth ();
	}

	/// <summary>
	/// Formats seconds as "MM : SS" with zero padding. For 136, m=2 and s=16, giving "02 : 16"; for
	/// 266, "04 : 26". Minutes above 60 show "59" while seconds stay the remainder.
	/// </summary>
	private string SecondsToTime(int second) {

		int m = second/60;
		string mstr = string.Empty;
		if (m==0) {
			mstr = "00";		
		} else if (m<10) {
			mstr = "0" + m;			
		} else if (m>60) {
			mstr = "59";
		} else {
			mstr = m + string.Empty;						
		}

		int s = second - m*60;
		string sstr = string.Empty;
		if (s==0) {
			sstr = "00";		
		} else if (s<10) {
			sstr = "0" + s;			
		} else {
			sstr = s + string.Empty;						
		}

		return mstr + " : " + sstr;
	}

	public void changeMode() {
		// Until showConfig sets inited, toggle changes leave mode and infoLabel untouched.
		if (!inited) {return;}
		UIToggle CheckQiMen = GameObject.Find("CheckQiMen").GetComponent<UIToggle>();
		UIToggle CheckShiZhan = GameObject.Find("CheckShiZhan").GetComponent<UIToggle>();
		
		if (CheckQiMen.value == true) {
			GameMainUtil.mode = 0;
			UILabel infoLabel = GameObject.Find ("infoLabel").GetComponent<UILabel>();
			infoLabel.text = "不判断区域，适合刚开始学习刷牙的小朋友";
		} else if (CheckShiZhan.value == true) {
			GameMainUtil.mode = 1;
			UILabel infoLabel = GameObject.Find ("infoLabel").GetComponent<UILabel>();
			infoLabel.text = "判断区域，模拟实际刷牙节奏，训练模式熟练掌握后可切换至实战模式";
		} else {
			GameMainUtil.mode = 2;
			UILabel infoLabel = GameObject.Find ("infoLabel").GetComponent<UILabel>();
			infoLabel.text = "判断区域，节奏较慢，启蒙模式熟练掌握后可切换至训练模式";
		}
	}

	public void showConfig() {
		inited = true;

		// mode
		UILabel configLabel = GameObject.Find ("BtnConfig/Label").GetComponent<UILabel>();
		// Any mode other than 0 or 1 selects CheckXunLian, and confirmChange and changeMode store
		// 2 for that toggle.
		if (GameMainUtil.mode == 0) {
			UIToggle checkQiMen = GameObject.Find("CheckQiMen").GetComponent<UIToggle>();
			checkQiMen.value = true;
			UILabel infoLabel = GameObject.Find ("infoLabel").GetComponent<UILabel>();
			infoLabel.text = "不判断区域，适合刚开始学习刷牙的小朋友";
		} else if (GameMainUtil.mode == 1) {
			UIToggle checkShiZhan = GameObject.Find("CheckShiZhan").GetComponent<UIToggle>();
			checkShiZhan.value = true;
			UILabel infoLabel = GameObject.Find ("infoLabel").GetComponent<UILabel>();
			infoLabel.text = "判断区域，模拟实际刷牙节奏，训练模式熟练掌握后可切换至实战模式";
		} else {
			UIToggle checkXunLian = GameObject.Find("CheckXunLian").GetComponent<UIToggle>();
			checkXunLian.value = true;
			UILabel infoLabel = GameObject.Find ("infoLabel").GetComponent<UILabel>();
			infoLabel.text = "判断区域，节奏较慢，启蒙模式熟练掌握后可切换至训练模式";
		}
		
		// sound
		UIToggle checkSound = GameObject.Find("CheckSound").GetComponent<UIToggle>();
		checkSound.value = GameMainUtil.soundOn;

		// difficult
		if (GameMainUtil.gameDifficult == 1) {
			UIToggle checkSimple = GameObject.Find("CheckSimple").GetComponent<UIToggle>();
			checkSimple.value = true;
		} else if (GameMainUtil.gameDifficult == 2) {
			UIToggle checkMiddle = GameObject.Find("CheckMiddle").GetComponent<UIToggle>();
			checkMiddle.value = true;
		} else if (GameMainUtil.gameDifficult == 3) {
			UIToggle checkHard = GameObject.Find("CheckHard").GetComponent<UIToggle>();
			checkHard.value = true;
		}

		// total time
		if (GameMainUtil.totalGameTime <= 136) {GameMainUtil.totalGameTime = 136;GameMainUtil.SaveSetting();minusBtn.enabled=false;}
		// A saved time at or below 136 has just been raised to 136, saved, and the minus button
		// disabled.
		currentTime = GameMainUtil.totalGameTime;
		UILabel timeLabel = GameObject.Find("timeLabel").GetComponent<UILabel>();
		// Unity's implicit bool test skips the write when no label component is found.
		if (timeLabel) {
			timeLabel.text = SecondsToTime(currentTime);
		}

		configInterfaceTween.Play();
	}

	public void hideConfig() {

		// Resets the panel to Tab 1 before it slides out.
		UIToggle tab = GameObject.Find("Tab 1").GetComponent<UIToggle>();
		tab.value = true;
		configInterfaceTween.Play(false);

	}

	public void showBluetoothConfirm() {
		bluetoothInterfaceTween.Play();
	}

	public void hideBluetoothConfirm() {
		bluetoothInterfaceTween.Play(false);
	}

	public void plusTime() {
		minusBtn.enabled=true;
		// Steps up by 13 seconds, capped at 266, so ten presses from 136 reach 266 (136 + 130). At
		// the cap the plus button is disabled, and minus is always re-enabled.
		if (currentTime < 271) {
			currentTime += 13;
		}
		if (currentTime >= 266) {
			currentTime = 266;
			plusBtn.enabled=false;
		}
		UILabel lb = GameObject.Find("timeLabel").GetComponent<UILabel>();
		lb.text = SecondsToTime(currentTime);
	}

	public void minutTime() {
		plusBtn.enabled=true;
		// Steps down by 13, floored at 136: 149 becomes 136, and minus is disabled.
		if (currentTime > 136) {
			currentTime -= 13;
		}
		if (currentTime <= 136) {
			currentTime = 136;
			minusBtn.enabled=false;
		}
		UILabel lb = GameObject.Find("timeLabel").GetComponent<UILabel>();
		lb.text = SecondsToTime(currentTime);
	}
}

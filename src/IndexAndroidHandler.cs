using UnityEngine;

public class IndexAndroidHandler : MonoBehaviour {

	public bool isBlueToothConnected;
	public static bool startGame = false;
	private UITweener bluetoothInterfaceTween;
	private string stringToEdit = "Please enter a string";
	private string uiinfo = "123";

	private bool mBluetoothCheck;
	private int bluetoothTime;
	private string str1 = string.Empty;
	private string str2 = string.Empty;
	private string str3 = string.Empty;
	private string str4 = string.Empty;
	private string str5 = string.Empty;

	/// <summary>
	/// Calls STBInit and reschedules itself every 2 seconds, replacing any call already pending, so
	/// one chain runs. It only ends when Update sees a connection and cancels this component's
	/// Invokes. Skipped in the editor.
	/// </summary>
	public void InitBlueTooth() {		
		if (Application.isEditor) { return; }
		CancelInvoke("InitBlueTooth");
		str3 = "init bluetooth" + Random.Range ( 0, 10 );
		AndroidShare.getInstance().STBInit();
		Invoke("InitBlueTooth", 2);
	}

	// Use this for initialization
	void Start () {
		startGame = false;
		GameObject bluetoothGameObject = GameObject.Find("OpenBluetoothInterface");
		bluetoothInterfaceTween = bluetoothGameObject.GetComponent("TweenPosition") as UITweener;

		InitBlueTooth ();
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, not time. The check runs every 101 frames, so its interval depends on
		// frame rate.
		bluetoothTime ++;
		if (bluetoothTime > 100) {
			if (Application.platform == RuntimePlatform.Android) {
				mBluetoothCheck = AndroidShare.getInstance().STBBluetoothCheck();
				str2 = mBluetoothCheck + string.Empty;
				if ( !mBluetoothCheck ) {
					InitBlueTooth();
				} else {
					// Stops the 2-second InitBlueTooth retry chain once connected.
					this.CancelInvoke();
				}
			}
			bluetoothTime = 0;
		}
	}

	public void showBlueToothLogo(string str) {
		uiinfo = str;
		if (startGame) {
			Application.LoadLevel("LoadScene");
		}
	}

	public void hideBlueToothLogo(string str) {
		uiinfo = str;
		if (startGame) {
		uiinfo += " -- blue tooth";
			IndexAudioController.PlaySound();
			bluetoothInterfaceTween.Play();
		}
	}

	public void CheckBluetooth() {
		// Set before the calls below, because both only act when it is true. Connected loads
		// LoadScene; otherwise a sound plays and the prompt slides in.
		startGame = true;
		bool isBluetoothConnect = AndroidShare.getInstance().STBBluetoothCheck();
		if (isBluetoothConnect) {
			showBlueToothLogo(string.Empty);
		} else {
			hideBlueToothLogo(string.Empty);
		}
	}

	void OnGUI () {
	}

	public void showInfo(string str) {
		 uiinfo = str;
		 // Any message containing "error" opens the bluetooth prompt with a sound, whatever
		 // startGame is.
		 if (str.IndexOf("error") > -1) {IndexAudioController.PlaySound();bluetoothInterfaceTween.Play();}
	}
}

/*
 * Starts and checks Bluetooth through the running Android activity, then reacts to status strings
 * by changing scene or sliding in a Bluetooth prompt. Start resets the static startGame flag,
 * caches the TweenPosition on OpenBluetoothInterface and calls the activity's initAndConnect.
 * CheckBluetooth sets startGame and calls bluetoothCheck. The logo methods only act once that flag
 * is set, and before then they only record the string in uiinfo.
 */
using UnityEngine;

public class IndexAndroidHandler_Orgin : MonoBehaviour {

	public bool isBlueToothConnected;
	/// <summary>
	/// Static, so it is shared by every instance; Start clears it and CheckBluetooth sets it.
	/// </summary>
	public static bool startGame = false;
	private UITweener bluetoothInterfaceTween;
	private string stringToEdit = "Please enter a string";
	private string uiinfo = "123";


	public static void StartBlueTooth() {
		if (Application.isEditor) {return;}
		// Reaches the Java activity through UnityPlayer.currentActivity, and the using blocks
		// dispose both Java references after the call.
		using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
				unityActivity.Call("initAndConnect");
			}
		}
	}

	// Use this for initialization
	void Start () {
		startGame = false;
		GameObject bluetoothGameObject = GameObject.Find("OpenBluetoothInterface");
		bluetoothInterfaceTween = bluetoothGameObject.GetComponent("TweenPosition") as UITweener;

		StartBlueTooth ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showBlueToothLogo(string str) {
		uiinfo = str;
		if (startGame) {
			// Runs only after CheckBluetooth has set startGame.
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

	public static void CheckBluetooth() {
		startGame = true;
		if (Application.platform == RuntimePlatform.Android) {
			using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
					unityActivity.Call("bluetoothCheck");
				}
			}
		}
	}

	void OnGUI () {
	}

	public void showInfo(string str) {
		 uiinfo = str;
		 // A status containing "error" plays the sound and slides in the panel whether or not
		 // startGame is set.
		 if (str.IndexOf("error") > -1) {IndexAudioController.PlaySound();bluetoothInterfaceTween.Play();}
	}
}

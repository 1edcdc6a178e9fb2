/*
 * Handles the same status strings as the Android handlers, but Start makes no native call and
 * CheckBluetooth only sets startGame. showBlueToothLogo and hideBlueToothLogo act only after that
 * flag is set, and showInfo reacts to any string containing "error".
 */
using UnityEngine;

public class IndexIOSHandler : MonoBehaviour {

	public bool isBlueToothConnected;
	public static bool startGame = false;
	private UITweener bluetoothInterfaceTween;
	private string stringToEdit = "Please enter a string";
	private string uiinfo = "123";

	// Use this for initialization
	void Start () {
		startGame = false;
		GameObject bluetoothGameObject = GameObject.Find("OpenBluetoothInterface");
		bluetoothInterfaceTween = bluetoothGameObject.GetComponent("TweenPosition") as UITweener;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showBlueToothLogo(string str) {
		uiinfo = str;
		if (startGame) {
			// Loads LoadScene only once CheckBluetooth has run since Start reset the flag.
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
	}

	void OnGUI () {
	}

	public void showInfo(string str) {
		 uiinfo = str;
		 if (str.IndexOf("error") > -1) {IndexAudioController.PlaySound();bluetoothInterfaceTween.Play();}
	}
}

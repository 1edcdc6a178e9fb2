/*
 * Bridges the Unity scene and the current Android activity; every outgoing call goes through
 * callActivity, which fetches UnityPlayer.currentActivity and invokes a named Java method on it.
 * Start hides the Bluetooth logo and schedules Bluetooth startup two seconds later. Once
 * startCheck is set, Update polls bluetoothCheck at most every two seconds and, during play,
 * areaCheck at most every half second. The public instance methods take connection state, brush
 * ids and fire requests as plain calls with string arguments.
 */
using UnityEngine;

public class AndroidHandler_Orgin : MonoBehaviour {

	public bool isBlueToothConnected;
	private GameObject blueToothLogo;
	private CannonController cannonController;
	private bool startCheck;
	private bool callBluetoothCheck = true;
	private bool callAreaCheck = true;
	private string uiinfo = "123";

	// Area ids sent to the device, indexed by the current brushing step.
	private static readonly int[] areaIds = new int[]{0, 2, 4, 12, 6, 13, 7, 8, 9, 14, 10, 15, 11};

	/// <summary>
	/// Creates and disposes the UnityPlayer and activity handles on every call; args become the
	/// Java method's parameters, so their count and types must match the Java side.
	/// </summary>
	private static void callActivity(string method, params object[] args)
	{
		using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call(method, args);
			}
		}
	}

	public static void StartBlueTooth()
	{
		if (Application.isEditor)
		{
			return;
		}
		callActivity("initAndConnect");
	}

	void Start () {
		blueToothLogo = GameObject.Find("BlueToothLogo");
		blueToothLogo.transform.localScale = Vector3.zero;
		cannonController = GameObject.Find("cannon").GetComponent<CannonController>();
		// Update does nothing until realStartBluetooth sets startCheck, so no check is sent in the
		// first two seconds.
		Invoke("realStartBluetooth", 2f);
	}

	void realStartBluetooth()
	{
		StartBlueTooth();
		startCheck = true;
	}

	void Update () {
		if (Application.isEditor)
		{
			return;
		}
		if (!startCheck)
		{
			return;
		}
		// Each flag is cleared before its call and set again by a delayed Invoke, so only one
		// pending check of each kind exists at a time.
		if (callBluetoothCheck)
		{
			callBluetoothCheck = false;
			callActivity("bluetoothCheck");
			Invoke("resetBluetoothCheck", 2f);
		}
		// The reset still fires if play stops, so the next Playing frame sends at once.
		if (callAreaCheck && GameMainUtil.GameState == GameState.Playing)
		{
			callAreaCheck = false;
			callActivity("areaCheck", getAreaId(), GameMainUtil.mode);
			Invoke("resetAreaCheck", 0.5f);
		}
	}

	void resetBluetoothCheck()
	{
		print("-----resetbluetoothcheck");
		callBluetoothCheck = true;
	}

	void resetAreaCheck()
	{
		print("-----resetAreaCheck");
		callAreaCheck = true;
	}

	/// <summary>
	/// Maps the brushing step through areaIds: index 3 gives 12 and index 4 gives 6, while any
	/// index outside 0 to 12 gives -1.
	/// </summary>
	int getAreaId()
	{
		int index = RabbitBrushController.CurrentIndex;
		if (index >= 0 && index < areaIds.Length)
		{
			return areaIds[index];
		}
		return -1;
	}

	public static void testUnity()
	{
		if (Application.isEditor)
		{
			return;
		}
		callActivity("testUnity");
	}

	public static void uploadData()
	{
		if (Application.isEditor)
		{
			return;
		}
		// Eight values in a fixed order; total game time becomes a string by concatenation.
		callActivity("uploadData",
			Global.uname,
			System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
			RabbitBrushController.brushtimesstr,
			System.DateTime.Now.Hour.ToString(),
			BoxMainUtil.ItemToString(),
			GameMainUtil.totalGameTime + string.Empty,
			"android",
			"info");
	}

	/// <summary>
	/// Showing the logo means restoring its scale to one; with no brush id yet, the activity is
	/// asked for one, which setBrushId then stores.
	/// </summary>
	public void showBlueToothLogo(string str)
	{
		uiinfo = str;
		blueToothLogo.transform.localScale = Vector3.one;
		isBlueToothConnected = true;
		if (GameMainUtil.BrushId == string.Empty || GameMainUtil.BrushId == null)
		{
			callActivity("STBGetBrushID");
		}
	}

	public void hideBlueToothLogo(string str)
	{
		uiinfo = str;
		blueToothLogo.transform.localScale = Vector3.zero;
		isBlueToothConnected = false;
	}

	public void fire()
	{
		cannonController.fire(0f);
	}

	public int getGameState()
	{
		return GameMainUtil.GameState;
	}

	void OnGUI()
	{
	}

	public void showInfo(string str)
	{
		uiinfo = str;
	}

	public void setBrushId(string bId)
	{
		// Also raises hasBrushId so BoxRecordInterface knows an id is present.
		GameMainUtil.BrushId = bId;
		BoxRecordInterface.hasBrushId = true;
	}
}

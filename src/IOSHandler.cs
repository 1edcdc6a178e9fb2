/*
 * Public single-string methods store their argument in uiinfo and act on the game. They show or
 * hide the Bluetooth logo by scaling it, fire the cannon, or set GameMainUtil.BrushId. uploadData
 * gathers the user, the time, brushing data and game data and passes them to
 * IOSSDK.CallUploadData. getAreaId maps RabbitBrushController.CurrentIndex to another integer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IOSHandler : MonoBehaviour
{
	public bool isBlueToothConnected;

	private GameObject blueToothLogo;

	private CannonController cannonController;

	private float selfTime;

	private string stringToEdit = "Please enter a string";

	private bool callBluetoothCheck = true;

	private bool callAreaCheck = true;

	private string uiinfo = "123";

	private void Start()
	{
		this.blueToothLogo = GameObject.Find("BlueToothLogo");
		// The logo stays hidden at zero scale until showBlueToothLogo restores it.
		this.blueToothLogo.transform.localScale = Vector3.zero;
		this.cannonController = GameObject.Find("cannon").GetComponent<CannonController>();
	}

	private void oldUpdate()
	{
		if (Application.isEditor)
		{
			return;
		}
	}

	private void resetBluetoothCheck()
	{
		MonoBehaviour.print("-----resetbluetoothcheck");
		this.callBluetoothCheck = true;
	}

	private void resetAreaCheck()
	{
		MonoBehaviour.print("-----resetAreaCheck");
		this.callAreaCheck = true;
	}

	private int getAreaId()
	{
		// Any CurrentIndex outside 0 to 12 yields -1.
		int result = -1;
		if (RabbitBrushController.CurrentIndex == 0)
		{
			result = 0;
		}
		else if (RabbitBrushController.CurrentIndex == 1)
		{
			result = 2;
		}
		else if (RabbitBrushController.CurrentIndex == 2)
		{
			result = 4;
		}
		else if (RabbitBrushController.CurrentIndex == 3)
		{
			result = 12;
		}
		else if (RabbitBrushController.CurrentIndex == 4)
		{
			result = 6;
		}
		else if (RabbitBrushController.CurrentIndex == 5)
		{
			result = 13;
		}
		else if (RabbitBrushController.CurrentIndex == 6)
		{
			result = 7;
		}
		else if (RabbitBrushController.CurrentIndex == 7)
		{
			result = 8;
		}
		else if (RabbitBrushController.CurrentIndex == 8)
		{
			result = 9;
		}
		else if (RabbitBrushController.CurrentIndex == 9)
		{
			result = 14;
		}
		else if (RabbitBrushController.CurrentIndex == 10)
		{
			result = 10;
		}
		else if (RabbitBrushController.CurrentIndex == 11)
		{
			result = 15;
		}
		else if (RabbitBrushController.CurrentIndex == 12)
		{
			result = 11;
		}
		return result;
	}

	private void Update()
	{
	}

	public static void uploadData()
	{
		// Arguments in order are the user name, a "yyyy-MM-dd HH:mm:ss" timestamp, the brush times
		// string, the current hour, the box items string, the total game time as text, "ios" and
		// "info".
		IOSSDK.CallUploadData(
			Global.uname,
			DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
			RabbitBrushController.brushtimesstr,
			DateTime.Now.Hour.ToString(),
			BoxMainUtil.ItemToString(),
			GameMainUtil.totalGameTime + string.Empty,
			"ios",
			"info");
	}

	private void checkBlueTooth()
	{
	}

	public void showBlueToothLogo(string str)
	{
		this.uiinfo = str;
		this.blueToothLogo.transform.localScale = Vector3.one;
		this.isBlueToothConnected = true;
	}

	public void hideBlueToothLogo(string str)
	{
		this.uiinfo = str;
		this.blueToothLogo.transform.localScale = Vector3.zero;
		this.isBlueToothConnected = false;
	}

	public void fire(string str)
	{
		this.uiinfo = str;
		// Shares CannonController.fire with mouse shots, so it resets nofireTime. It does not pass
		// through the 0.5 s cooldown or the Playing check in CannonController.Update.
		this.cannonController.fire(0f);
	}

	private int getGameState()
	{
		return GameMainUtil.GameState;
	}

	private void OnGUI()
	{
	}

	public void showInfo(string str)
	{
		this.uiinfo = str;
	}

	public void setBrushId(string bId)
	{
		GameMainUtil.BrushId = bId;
		// BrushId and the hasBrushId flag are set together.
		BoxRecordInterface.hasBrushId = true;
	}
}

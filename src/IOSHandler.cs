using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Public handlers take one string, the form messages from native code use. The string is only
/// stored in uiinfo.
/// </summary>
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
		// The Bluetooth logo stays hidden by zero scale until showBlueToothLogo runs.
		this.blueToothLogo.transform.localScale = Vector3.zero;
		this.cannonController = GameObject.Find("cannon").GetComponent<CannonController>();
	}

	private void oldUpdate()
	{
		bool isEditor = Application.isEditor;
		if (isEditor)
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

	/// <summary>
	/// Maps CurrentIndex 0–12 to area ids that are not in order, for example 3 → 12 and 5 → 13. Any
	/// other index gives -1.
	/// </summary>
	private int getAreaId()
	{
		int result = -1;
		bool flag = RabbitBrushController.CurrentIndex == 0;
		if (flag)
		{
			result = 0;
		}
		else
		{
			bool flag2 = RabbitBrushController.CurrentIndex == 1;
			if (flag2)
			{
				result = 2;
			}
			else
			{
				bool flag3 = RabbitBrushController.CurrentIndex == 2;
				if (flag3)
				{
					result = 4;
				}
				else
				{
					bool flag4 = RabbitBrushController.CurrentIndex == 3;
					if (flag4)
					{
						result = 12;
					}
					else
					{
						bool flag5 = RabbitBrushController.CurrentIndex == 4;
						if (flag5)
						{
							result = 6;
						}
						else
						{
							bool flag6 = RabbitBrushController.CurrentIndex == 5;
							if (flag6)
							{
								result = 13;
							}
							else
							{
								bool flag7 = RabbitBrushController.CurrentIndex == 6;
								if (flag7)
								{
									result = 7;
								}
								else
								{
									bool flag8 = RabbitBrushController.CurrentIndex == 7;
									if (flag8)
									{
										result = 8;
									}
									else
									{
										bool flag9 = RabbitBrushController.CurrentIndex == 8;
										if (flag9)
										{
											result = 9;
										}
										else
										{
											bool flag10 = RabbitBrushController.CurrentIndex == 9;
											if (flag10)
											{
												result = 14;
											}
											else
											{
												bool flag11 = RabbitBrushController.CurrentIndex == 10;
												if (flag11)
												{
													result = 10;
												}
												else
												{
													bool flag12 = RabbitBrushController.CurrentIndex == 11;
													if (flag12)
													{
														result = 15;
													}
													else
													{
														bool flag13 = RabbitBrushController.CurrentIndex == 12;
														if (flag13)
														{
															result = 11;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Sends eight strings in a fixed order: user name, timestamp, brush times, hour, items, total
	/// game time, "ios" and "info". The order must match the parameters of IOSSDK.CallUploadData.
	/// </summary>
	public static void uploadData()
	{
		string[] array = new string[]
		{
			Global.uname,
			DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
			RabbitBrushController.brushtimesstr,
			DateTime.Now.Hour.ToString(),
			BoxMainUtil.ItemToString(),
			GameMainUtil.totalGameTime + string.Empty,
			"ios",
			"info"
		};
		IOSSDK.CallUploadData(array[0], array[1], array[2], array[3], array[4], array[5], array[6], array[7]);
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

	/// <summary>
	/// A shot from the native side goes through CannonController.fire, so it also resets
	/// nofireTime. It does not wait for the touch cooldown.
	/// </summary>
	public void fire(string str)
	{
		this.uiinfo = str;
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

	/// <summary>
	/// Sets the brush id and marks that BoxRecordInterface now has one.
	/// </summary>
	public void setBrushId(string bId)
	{
		GameMainUtil.BrushId = bId;
		BoxRecordInterface.hasBrushId = true;
	}
}

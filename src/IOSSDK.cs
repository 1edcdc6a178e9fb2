/*
 * Exposes native iOS plugin functions, bound through the "__Internal" DllImport to code linked
 * into the iOS player, by way of public static wrappers. Each wrapper calls its native counterpart
 * unless Application.platform reports the macOS editor. No state is kept, and arguments pass
 * straight through.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOSSDK : MonoBehaviour
{
	[DllImport("__Internal")]
	private static extern void iosBluetoothInit();

	[DllImport("__Internal")]
	private static extern void iosBluetoothCheck();

	[DllImport("__Internal")]
	private static extern void iosGetBrushID();

	[DllImport("__Internal")]
	private static extern void iosAreaCheck(int type, int mode);
	
	[DllImport("__Internal")]
	private static extern void iosMethod();
	
	[DllImport("__Internal")]
	private static extern void iosMethodWithParameter(int type, int mode);

	/// <summary>
	/// All eight values cross to native code as strings, so the caller does any formatting of
	/// dates, durations or flags.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void uploadData(string userName, string dateOfCreation, string activities, string hour, string medal, string brushDuration, string deviceType, string debugInfo);

	public static void CallIOSMethod_BluetoothInit()
	{
		// Only RuntimePlatform.OSXEditor is excluded, and every other platform value reaches the
		// native call; the other wrappers below use the same test.
		if (Application.platform != RuntimePlatform.OSXEditor) {
			iosBluetoothInit();
		}
	}

	public static void CallIOSMethod_BluetoothCheck()
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			iosBluetoothCheck();
		}
	}

	public static void CallGetBrushID()
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			iosGetBrushID();
		}
	}

	public static void CallIOSMethod_AreaCheck(int type, int mode)
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			iosAreaCheck(type, mode);
		}
	}
	
	public static void CallIOSMethod()
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			iosMethod();
		}
	}
	
	public static void CallIOSMethodWithParameter(int type, int mode)
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			iosMethodWithParameter(type, mode);
		}
	}

	public static void CallUploadData(string userName, string dateOfCreation, string activities, string hour, string medal, string brushDuration, string deviceType, string debugInfo)
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			uploadData(userName, dateOfCreation, activities, hour, medal, brushDuration, deviceType, debugInfo);
		}
	}
}

/*
 * Wraps static methods of the Java class Unity3DtoAndroid behind a single lazily created instance.
 * Most methods log a start marker, forward their arguments to a Java method through CallStatic,
 * log an end marker and return the Java result unchanged. Integer arguments are turned into
 * decimal strings before most calls, so those Java methods receive strings. All markers are
 * written at error level.
 */
using UnityEngine;   

public class AndroidShare
{

	/// <summary>
	/// Created once in the private constructor and reused by every call in this class.
	/// </summary>
	public AndroidJavaClass mAjc;

	private AndroidShare ()
	{
		mAjc = new AndroidJavaClass ("com.twinkle.stb.Unity3DtoAndroid");		
	}

	private static AndroidShare mInstance = null;	
	private static object lockHelper = new object();
	
	/// <summary>
	/// The unlocked null test skips locking once the instance exists; the second test inside the
	/// lock stops two threads that both saw null from each building an instance.
	/// </summary>
	public static AndroidShare getInstance()
	{			
		if(null == mInstance)
		{
			lock(lockHelper)
			{
				if(null == mInstance)
				{
					mInstance = new AndroidShare();
				}
			}
		}
		
		return mInstance;
	}

	public int STBInit(){

		int result = 0;

		UnityEngine.Debug.LogError ("STBInit");
		// The generic type chooses the JNI return signature used to look up the Java method, so it
		// must match what Java returns.
		result = mAjc.CallStatic<int>("STBInit");
		UnityEngine.Debug.LogError ("STBInitEnd");
		return result;

	}

	public bool STBBluetoothCheck()
	{
		bool result = true;
	 	
		UnityEngine.Debug.LogError ("STBBluetoothCheck");
		result = mAjc.CallStatic<bool>("STBBluetoothCheck");
		UnityEngine.Debug.LogError ("STBBluetoothCheckEnd");
		return result;
	}


	/// <summary>
	/// mode picks the plugin method: 0 calls STBRegionDetect_qimeng, and 1 and 2 call
	/// STBRegionDetect. Any other value makes no call and returns 0.
	/// </summary>
	public int STBRegionDetect (int p_regionID, int mode)
	{

		int result = 0;
		
		UnityEngine.Debug.LogError ("STBRegionDetect");

		if (mode == 2) {
			//前方执行 超简版(收集用户刷牙顺序) 已弃用
			result = mAjc.CallStatic<int>("STBRegionDetect",p_regionID.ToString());
		} else if (mode == 1) {
			//前方执行 普通
			result = mAjc.CallStatic<int>("STBRegionDetect",p_regionID.ToString());
		} else if (mode == 0) {
			//前方执行 启蒙
			result = mAjc.CallStatic<int>("STBRegionDetect_qimeng",p_regionID.ToString());
		}
		

		UnityEngine.Debug.LogError ("STBRegionDetectEnd");
		
		return result;


	}

	public int STBActionDetect()
	{
		

		int result = 0;
		
		UnityEngine.Debug.LogError ("STBActionDetect");

		result = mAjc.CallStatic<int>("STBActionDetect");

		UnityEngine.Debug.LogError ("STBActionDetectEnd");
		
		return result;
	}


	public void STBClosed ()
	{

		UnityEngine.Debug.LogError ("STBClosed");

		UnityEngine.Debug.LogError ("STBClosedEnd");
	}

	public string STBGetBrushID(string gameObjectName)
	{
		UnityEngine.Debug.LogError ("STBGetBrushID");
		string result = string.Empty;
		// The game object name is the only argument passed to Java.
		result = mAjc.CallStatic<string>("STBGetBrushID",gameObjectName);
		UnityEngine.Debug.LogError ("STBGetBrushIDEnd");
		return result;
	}

	public string STBGetHWVersion(string gameObjectName)
	{
		UnityEngine.Debug.LogError ("STBGetHWVersion");
		string result = string.Empty;
		result = mAjc.CallStatic<string>("STBGetHWVersion",gameObjectName);
		UnityEngine.Debug.LogError ("STBGetHWVersion End");
		return result;
	}

	public string STBGetFWVersion(string gameObjectName)
	{
		UnityEngine.Debug.LogError ("STBGetFWVersion");
		string result = string.Empty;
		result = mAjc.CallStatic<string>("STBGetFWVersion",gameObjectName);
		UnityEngine.Debug.LogError ("STBGetFWVersion End");
		return result;
	}

	public short STBGetVoltage(string gameObjectName)
	{
		UnityEngine.Debug.LogError ("STBGetVoltage");
		short result = 0;
		// Read as short, matching a Java short return value.
		result = mAjc.CallStatic<short>("STBGetVoltage",gameObjectName);
		UnityEngine.Debug.LogError ("STBGetVoltage End");
		return result;
	}

	public double STBGetForce ()
	{

		UnityEngine.Debug.LogError("STBGetForce Start");
		double result = 0.0;

		result = mAjc.CallStatic<double>("STBGetForce");
		UnityEngine.Debug.LogError("STBGetForce End");

		return result;
	}




	/// <summary>
	/// Forwards eight strings to the Java uploadData in the order of the parameters.
	/// </summary>
	public void UploadRecord (string p_userId,string p_dateofcreation, string p_activities,string p_hour, string p_medal, string p_brushduration,string p_deviceType, string p_debugInfo)
	{

		UnityEngine.Debug.LogError ("CastleUploadBrushRecord");
		
		mAjc.CallStatic ("uploadData",p_userId,p_dateofcreation,p_activities,p_hour,p_medal,p_brushduration,p_deviceType,p_debugInfo);

		UnityEngine.Debug.LogError ("CastleUploadBrushRecordEnd");
	}

	public void STBUploadBrushRecord (string brush_id, string activities, string _userName, int gametype)
	{

		UnityEngine.Debug.LogError ("STBUploadBrushRecord");
		
		// gametype travels as a string, like the other three values.
		mAjc.CallStatic ("STBUploadBrushRecord", brush_id,activities,_userName,gametype.ToString());
		
		UnityEngine.Debug.LogError ("STBUploadBrushRecordEnd");
	}

	public void STBUploadBrushRecordWithMoreInfo(string brush_id, string user_id, string activities, int gametype,int hour,int starcount,string jiangzhang,string baoxiangjilu,int gamelevel,int brushduration,int uploadMode,string devicetype,string debuginfo){

		UnityEngine.Debug.LogError ("STBUploadBrushRecordWithMoreInfo");
		
		// Thirteen arguments; each int is sent as a decimal string, and the order must match the
		// Java parameter list.
		mAjc.CallStatic ("STBUploadBrushRecordWithMoreInfo", brush_id,user_id,activities,gametype.ToString(),hour.ToString(),starcount.ToString(),jiangzhang,baoxiangjilu,gamelevel.ToString(),brushduration.ToString(),uploadMode.ToString(),devicetype,debuginfo);
		
		UnityEngine.Debug.LogError ("STBUploadBrushRecordWithMoreInfo End");

	}

	public int STBGetRegionTimeSetting(int regionID)
	{
		
		UnityEngine.Debug.LogError ("STBGetRegionTimeSetting");
		
		int time = 0;
		time = mAjc.CallStatic<int>("STBGetRegionTimeSetting",regionID.ToString());
		
		UnityEngine.Debug.LogError ("STBGetRegionTimeSettingEnd");
		return time;
	}

	public int[] STBGetAllRegionTimeSetting(string p_brushId, string p_userId)
	{
		// The array actually returned comes from the Java call, so its length and order are
		// decided on the Java side.
		int[] timeList = new int[]{15,15,15,30,15,30};

		UnityEngine.Debug.LogError ("STBGetAllRegionTimeSetting");
		timeList = mAjc.CallStatic<int[]>("STBGetAllRegionTimeSetting",p_brushId,p_userId);
		UnityEngine.Debug.LogError ("STBGetAllRegionTimeSetting");



		return timeList;
	}



	//added 多激活码相关。
	public void STBProcessDataForLocalRecord(string p_brushId, string p_userId)
	{
		UnityEngine.Debug.LogError ("STBProcessDataForLocalRecord start");
		mAjc.CallStatic ("STBProcessDataForLocalRecord", p_brushId, p_userId);
		UnityEngine.Debug.LogError ("STBProcessDataForLocalRecord end");
	}
	
	public string[] STBGetDataForLocalRecord ()
	{
		UnityEngine.Debug.LogError ("STBGetDataForLocalRecord start");
		string[] result = null;
		// No ids are passed here; brush and user ids reach Java only through
		// STBProcessDataForLocalRecord.
		result = mAjc.CallStatic<string[]> ("STBGetDataForLocalRecord");
		UnityEngine.Debug.LogError ("STBGetDataForLocalRecord end");
		return result;
	}
	
	//added 是否有宝箱宝物
	public void STBProcessDataForBaoxiang(string p_brushId, string p_userId)
	{
		UnityEngine.Debug.LogError ("STBProcessDataForBaoxiang");
		mAjc.CallStatic ("STBProcessDataForBaoxiang", p_brushId, p_userId);
		UnityEngine.Debug.LogError ("STBProcessDataForBaoxiang");
	}
	
	public string STBGetDataForBaoxiang ()
	{
		UnityEngine.Debug.LogError ("AndroidShare STBGetDataForBaoxiang");
		string result = null;
		// Like the local record getter, this passes no ids; they go in through
		// STBProcessDataForBaoxiang.
		result = mAjc.CallStatic<string> ("STBGetDataForBaoxiang");
		UnityEngine.Debug.LogError ("AndroidShare STBGetDataForBaoxiang");
		UnityEngine.Debug.LogError ("AndroidShare STBGetDataForBaoxiang puzzleString is " + result);
		return result;
	}

	public void setUserID(string _userId)
	{
		UnityEngine.Debug.LogError ("setUserID");
		
		// Sends the user id as the single argument.
		mAjc.CallStatic ("setUserID", _userId);
		
		UnityEngine.Debug.LogError ("setUserID");
	}

	public void callBack() {
		// The object array is passed straight through as the params list, so Java receives one
		// string argument.
		mAjc.CallStatic("keyBack", new object[]{"点击返回键！"});
	}
    
}

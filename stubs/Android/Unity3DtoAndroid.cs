// Stand-in for the brush SDK class com.twinkle.stb.Unity3DtoAndroid and its upload server:
// answers from the simulated brush; uploads are appended to uploads.txt.
using System.IO;
using UnityEngine;

namespace com.twinkle.stb
{
	public static class Unity3DtoAndroid
	{
		static void log (params object[] a) { Player.Log ("sdk: " + string.Join (" ", a)); }

		internal static void upload (params string[] a)
		{
			string line = string.Join ("|", a);
			File.AppendAllText (Path.Combine (Application.persistentDataPath, "uploads.txt"), line + "\n");
			Player.Log ("upload: " + line);
		}

		public static int STBInit () { log ("STBInit"); return 0; }
		public static bool STBBluetoothCheck () { log ("STBBluetoothCheck"); return Brush.connected; }
		public static int STBRegionDetect (string area) { log ("STBRegionDetect", area); return Brush.Brushing (int.Parse (area)) ? 1 : 0; }
		public static int STBRegionDetect_qimeng (string area) { log ("STBRegionDetect_qimeng", area); return Brush.Brushing (int.Parse (area), true) ? 1 : 0; }
		public static int STBActionDetect () { log ("STBActionDetect"); return Brush.Brushing (Brush.area) ? 1 : 0; }
		public static string STBGetBrushID (string obj) { log ("STBGetBrushID", obj); return Brush.id; }
		public static string STBGetHWVersion (string obj) { log ("STBGetHWVersion", obj); return "1.0"; }
		public static string STBGetFWVersion (string obj) { log ("STBGetFWVersion", obj); return "1.0"; }
		public static short STBGetVoltage (string obj) { log ("STBGetVoltage", obj); return 3700; }
		public static double STBGetForce () { log ("STBGetForce"); return 1.0; }
		public static int STBGetRegionTimeSetting (string region) { log ("STBGetRegionTimeSetting", region); return 15; }
		public static int[] STBGetAllRegionTimeSetting (string brushId, string userId) { log ("STBGetAllRegionTimeSetting", brushId, userId); return new int[] { 15, 15, 15, 30, 15, 30 }; }
		public static void STBProcessDataForLocalRecord (string brushId, string userId) { log ("STBProcessDataForLocalRecord", brushId, userId); }
		public static string[] STBGetDataForLocalRecord () { log ("STBGetDataForLocalRecord"); return new string[0]; }
		public static void STBProcessDataForBaoxiang (string brushId, string userId) { log ("STBProcessDataForBaoxiang", brushId, userId); }
		public static string STBGetDataForBaoxiang () { log ("STBGetDataForBaoxiang"); return ""; }
		public static void setUserID (string userId) { log ("setUserID", userId); }
		public static void keyBack (string message) { log ("keyBack", message); }

		public static void uploadData (string a, string b, string c, string d, string e, string f, string g, string h)
		{
			log ("uploadData", a, b, c, d, e, f, g, h);
			upload (a, b, c, d, e, f, g, h);
		}

		public static void STBUploadBrushRecord (string brushId, string activities, string userName, string gameType)
		{
			log ("STBUploadBrushRecord", brushId, activities, userName, gameType);
			upload (brushId, activities, userName, gameType);
		}

		public static void STBUploadBrushRecordWithMoreInfo (string brushId, string userId, string activities, string gameType, string hour, string stars, string medal, string box, string level, string duration, string uploadMode, string deviceType, string debugInfo)
		{
			log ("STBUploadBrushRecordWithMoreInfo", brushId, userId, activities, gameType, hour, stars, medal, box, level, duration, uploadMode, deviceType, debugInfo);
			upload (brushId, userId, activities, gameType, hour, stars, medal, box, level, duration, uploadMode, deviceType, debugInfo);
		}
	}
}

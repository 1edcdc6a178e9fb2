// Stand-in for the Java side of the Unity player: UnityPlayer (currentActivity, UnitySendMessage)
// and the game's activity, which answers from the simulated brush.
using UnityEngine;
using com.twinkle.stb;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		/// <summary>
		/// Made once when the class loads, as a plain object rather than the running Android
		/// activity that Unity's player assigns to this field.
		/// </summary>
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity ();

		public static void UnitySendMessage (string obj, string method, string arg) { Player.SendMessageNextFrame (obj, method, arg); }
	}

	public class UnityPlayerActivity
	{
		static void log (params object[] a) { Player.Log ("activity: " + string.Join (" ", a)); }
		static void send (string method, string arg) { UnityPlayer.UnitySendMessage ("AndroidHolder", method, arg); }

		public void initAndConnect () { log ("initAndConnect"); }
		public void bluetoothCheck () { log ("bluetoothCheck"); send (Brush.connected ? "showBlueToothLogo" : "hideBlueToothLogo", ""); }
		public void STBGetBrushID () { log ("STBGetBrushID"); send ("setBrushId", Brush.id); }
		public void testUnity () { log ("testUnity"); }

		public void areaCheck (int area, int mode)
		{
			log ("areaCheck", area, mode);
			if (Brush.Brushing (area, mode == 0)) {
				send ("fire", "");
			}
		}

		public void uploadData (string a, string b, string c, string d, string e, string f, string g, string h)
		{
			log ("uploadData", a, b, c, d, e, f, g, h);
			Unity3DtoAndroid.upload (a, b, c, d, e, f, g, h);
		}
	}
}

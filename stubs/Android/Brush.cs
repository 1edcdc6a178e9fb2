// Stand-in for the Bluetooth toothbrush: its state, set by the host's `device` command.
namespace com.twinkle.stb
{
	public static class Brush
	{
		public static bool connected;
		public static string id = "0001";
		public static int area = -1;

		// In mode 0 (QiMen) the brush does not judge the area: any brushed area answers.
		public static bool Brushing (int a, bool anyArea = false) { return connected && area >= 0 && (anyArea || area == a); }
	}
}

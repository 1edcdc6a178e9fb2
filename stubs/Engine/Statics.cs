// Stand-in for Unity's static services: Time, Application, Screen, Input, Debug, Resources.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum KeyCode { None = 0, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape = 27 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>
	/// Every frame advances unscaled time by exactly 1/30 s, unlike Unity's measured frame times.
	/// </summary>
	public static class Time
	{
		public const float Frame = 1f / 30;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return Frame; } }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance ()
		{
			frameCount++;
			deltaTime = Frame * timeScale;
			time += deltaTime;
			unscaledTime += Frame;
		}
		internal static void Reset ()
		{
			timeScale = 1;
			deltaTime = 0;
			time = unscaledTime = 0;
			frameCount = 0;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = "data";
		public static bool isEditor, isWebPlayer;
		public static int loadedLevel { get { return Player.loadedLevel; } }
		public static string loadedLevelName { get { return Player.loadedLevelName; } }
		public static void LoadLevel (string name) { Player.LoadLater (name, null); }
		public static void LoadLevel (int index) { Player.LoadLater (Player.Scenes [index], null); }
		public static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation op = new AsyncOperation ();
			Player.LoadLater (name, op);
			return op;
		}
		public static void Quit ()
		{
			Player.Log ("application: quit");
			Player.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Input
	{
		static bool held;
		static Vector3 position;
		static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<string> buttons = new HashSet<string> ();
		public static Vector3 mousePosition { get { return position; } }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetKeyUp (KeyCode key) { return keys.Contains (key); }
		public static bool GetButtonDown (string name) { return buttons.Contains (name); }
		public static void SetMouse (bool down, Vector3 at)
		{
			held = down;
			position = at;
		}
		public static void PressKey (KeyCode key) { keys.Add (key); }
		public static void PressButton (string name) { buttons.Add (name); }
		internal static void EndFrame ()
		{
			keys.Clear ();
			buttons.Clear ();
		}
		internal static void Clear ()
		{
			EndFrame ();
			held = false;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Player.Log (message + ""); }
		/// <summary>
		/// The error goes out like any Log line, with no marking as an error, unlike Unity.
		/// </summary>
		public static void LogError (object message) { Player.Log (message + ""); }
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static void Add (string name, Object asset) { assets [name] = asset; }
		public static Object Load (string name)
		{
			Object asset;
			return assets.TryGetValue (name, out asset) ? asset : null;
		}
	}
}

// Runs the host's scenes in the test process: a fresh data folder, the log kept for assertions.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	public static class Play
	{
		public static List<string> Log = new List<string> ();
		public static string Data;

		// Each test starts as a new process would: the game's statics and the brush at their first values.
		static void FreshStatics ()
		{
			foreach (System.Type t in typeof(GameMainUtil).Assembly.GetTypes ().Append (typeof(com.twinkle.stb.Brush))) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!f.IsLiteral && !f.IsInitOnly) {
						f.SetValue (null, null);
					}
				}
				if (t.TypeInitializer != null && !t.ContainsGenericParameters) {
					t.TypeInitializer.Invoke (null, null);
				}
			}
		}

		public static void Start (string scene, RuntimePlatform platform = RuntimePlatform.Android)
		{
			FreshStatics ();
			UnityEngine.Random.InitState (1);
			Data = Path.Combine (Path.GetTempPath (), "brush-tests", Path.GetRandomFileName ());
			Log = new List<string> ();
			Player.Output = Log.Add;
			Session.Start (platform, Data, scene);
		}

		public static void Do (params string[] commands)
		{
			foreach (string c in commands) {
				Session.Run (c);
			}
		}

		public static bool Logged (string text)
		{
			return Log.Any (l => l.Contains (text));
		}

		public static void NoExceptions ()
		{
			Assert.Empty (Player.Exceptions);
		}
	}
}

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

		// Each test starts as a new process would: the game's statics and the brush at their first
		// values, taken before any test ran (arrays and collections copied).
		static Dictionary<FieldInfo, object> first;

		static object Copy (object v)
		{
			return v is System.Array || v is System.Collections.ICollection ? ((System.ICloneable)v).Clone () : v;
		}

		static void FreshStatics ()
		{
			if (first == null) {
				first = new Dictionary<FieldInfo, object> ();
				foreach (System.Type t in typeof(GameMainUtil).Assembly.GetTypes ().Append (typeof(com.twinkle.stb.Brush))) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
						if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) {
							first [f] = Copy (f.GetValue (null));
						}
					}
				}
			}
			foreach (KeyValuePair<FieldInfo, object> p in first) {
				p.Key.SetValue (null, Copy (p.Value));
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

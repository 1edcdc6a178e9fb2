// The start: does the Unity player's part. Reads one command a line; a frame runs after each.
using System;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static void Main (string[] args)
		{
			RuntimePlatform platform = RuntimePlatform.Android;
			string data = "data", scene = "StartScene";
			for (int i = 0; i + 1 < args.Length; i += 2) {
				switch (args [i]) {
				case "--platform":
					platform = (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), args [i + 1]);
					break;
				case "--data":
					data = args [i + 1];
					break;
				case "--scene":
					scene = args [i + 1];
					break;
				}
			}
			Session.Start (platform, data, scene);
			string line;
			while (!Player.QuitRequested && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
				Session.Run (line);
			}
		}
	}
}

// The scenes the scripts load, built as the Unity scene files would hold them (scene files are
// engine assets and are not written). OldScene, PlatformerScene and TestScene hold the scripts
// that no scene of the game loads, for --scene.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		public static readonly string[] Names = {
			"StartScene", "UserScene", "CreateUserScene", "ChooseThemeScene", "IndexScene", "LoadScene",
			"GameScene", "CalendarScene", "ComicScene", "BoxScene", "OldScene", "PlatformerScene", "TestScene"
		};

		public static void Build (string name)
		{
			switch (name) {
			case "StartScene": StartScene (); break;
			case "UserScene": UserScene (); break;
			case "CreateUserScene": CreateUserScene (); break;
			case "ChooseThemeScene": ChooseThemeScene (); break;
			case "IndexScene": IndexScene (); break;
			case "LoadScene": LoadScene (); break;
			case "GameScene": GameScene (); break;
			case "CalendarScene": CalendarScene (); break;
			case "ComicScene": ComicScene (); break;
			case "BoxScene": BoxScene (); break;
			case "OldScene": OldScene (); break;
			case "PlatformerScene": PlatformerScene (); break;
			case "TestScene": TestScene (); break;
			default: Player.Log ("no scene " + name); break;
			}
		}

		static void LoadScene ()
		{
			MainCamera ();
			Add<LoadMainUtil> ("LoadMainUtil");
			Widget ("LoadingBg", Obj ("UI Root"), "loading");
		}
	}
}

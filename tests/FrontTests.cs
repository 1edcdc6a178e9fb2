/*
 * Exercises the front scenes: the intro, the user list, user creation and deletion, themes, the
 * index settings, the brush check, the layout helpers, the debug screens and the SDK bridge. Each
 * test calls Play.Start for a scene and feeds Do commands such as waits, clicks, sent messages and
 * keys. It then checks the loaded scene's name, UI labels and sprites, Global's user fields, the
 * files in Play.Data and the Play log. The helpers at the top read a label or sprite by object
 * path and read or write userlist.txt; AlbumTests imports them too.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class FrontTests
	{
		/// <summary>
		/// Application.loadedLevelName names the last loaded scene; the tests compare it after each
		/// step that may switch scenes.
		/// </summary>
		internal static string Now () { return Application.loadedLevelName; }
		internal static GameObject Go (string path) { return GameObject.Find (path); }
		/// <summary>
		/// GameObject.Find returns null for a path that is not present, so Text and Sprite then
		/// throw a NullReferenceException rather than fail an assert.
		/// </summary>
		internal static string Text (string path) { return Go (path).GetComponent<UILabel> ().text; }
		internal static string Sprite (string path) { return Go (path).GetComponent<UISprite> ().spriteName; }
		/// <summary>
		/// Trim drops the newline the setter adds, so a list written by Users(list) reads back
		/// equal.
		/// </summary>
		internal static string Users () { return File.ReadAllText (Path.Combine (Data, "userlist.txt")).Trim (); }
		internal static void Users (string list) { File.WriteAllText (Path.Combine (Data, "userlist.txt"), list + "\n"); }
		/// <summary>
		/// Id, name, head and theme joined by spaces, e.g. 8 Hal boy 1.
		/// </summary>
		internal static string Current () { return Global.uid + " " + Global.uname + " " + Global.uhead + " " + Global.utheme; }

		// The names on the user items of the page shown.
		internal static string Names ()
		{
			// One label per child of usercontainer, in child order, so the result lists the page
			// shown.
			return string.Join (" ", Go ("usercontainer").transform.Cast<Transform> ().Select (t => t.GetComponentInChildren<UILabel> ().text));
		}

		[Fact]
		public void IntroRunsByItsEventsToIndexAndSkips ()
		{
			Start ("StartScene");
			// At 20 seconds the intro is still running, on its third cut; 5 more seconds take it
			// to IndexScene.
			Do ("wait 20");
			Assert.Equal ("StartScene", Now ());
			Assert.Equal ("cut3_1", Go ("env_bg").GetComponent<SpriteRenderer> ().sprite.name);
			Do ("wait 5");
			Assert.Equal ("IndexScene", Now ());
			// Substring(17) cuts audio: play sound off each line, leaving the sound numbers in the
			// order played.
			Assert.Equal ("0 1 2 4 3 4", string.Join (" ", Log.Where (l => l.StartsWith ("audio: play sound")).Select (l => l.Substring (17))));
			NoExceptions ();
			Start ("StartScene");
			Do ("wait 1", "click SkipRabbit");
			Assert.Equal ("IndexScene", Now ());
		}

		[Fact]
		public void UsersSixAPagePickedOrNoneCreates ()
		{
			Start ("UserScene");
			// The list is users: followed by id=name>gender>theme entries split by ';'. 13 users
			// make pages of 6, 6 and 1, and Hal has no theme field.
			Users ("users:1=Ann>girl>2;2=Bob>boy>1;3=Cy>boy>1;4=Di>girl>3;5=Ed>boy>1;6=Flo>girl>1;7=Gia>girl>4;8=Hal>boy;9=Ivy>girl>1;10=Jo>boy>1;11=Kim>girl>1;12=Lu>boy>1;13=Mo>girl>1");
			Do ("wait 0.1");
			Assert.Equal ("Ann Bob Cy Di Ed Flo", Names ());
			Assert.Null (Go ("Left"));
			Do ("click Right");
			Assert.Equal ("Gia Hal Ivy Jo Kim Lu", Names ());
			Do ("click Right");
			Assert.Equal ("Mo", Names ());
			// Left is absent on the first page and Right on the last.
			Assert.Null (Go ("Right"));
			Do ("click Left", "click Left");
			Assert.Equal ("Ann Bob Cy Di Ed Flo", Names ());
			Assert.Null (Go ("Left"));
			Do ("click Right", "click usercontainer/UserBoy(Clone)");
			// The second page's boy item is expected to be Hal, whose missing theme comes out as
			// 1.
			Assert.Equal ("8 Hal boy 1", Current ());
			Assert.Equal ("IndexScene", Now ());
			NoExceptions ();
			// The fresh data folder has no userlist.txt, so the user scene is expected to go on to
			// CreateUserScene.
			Start ("UserScene");
			Do ("wait 0.1");
			Assert.Equal ("CreateUserScene", Now ());
		}

		[Fact]
		public void CreateUserAddsToTheListThenTheme ()
		{
			Start ("CreateUserScene");
			Users ("users:4=Bob>boy>1");
			// No name, no user.
			Do ("click createUser");
			// An empty name neither saves a user nor leaves the scene.
			Assert.Equal ("users:4=Bob>boy>1", Users ());
			Assert.Equal ("CreateUserScene", Now ());
			// The list's separators are left out of the name.
			Do ("send NameInput Insert A;n:n=>", "click setGirl", "click createUser");
			Assert.Equal ("users:4=Bob>boy>1;5=Ann>girl>", Users ());
			Assert.Equal ("5 Ann girl 1", Current ());
			Assert.Equal ("ChooseThemeScene", Now ());
		}

		[Fact]
		public void DeleteAfterConfirmRedrawsTheList ()
		{
			Start ("UserScene");
			Users ("users:1=Ann>girl>2;2=Bob>boy>1;3=Cy>boy>1");
			Do ("wait 0.1", "click usercontainer/UserGirl(Clone)/Delete", "wait 1");
			// A zero localPosition means the confirm panel has slid into view; the list is
			// untouched until the delete is confirmed.
			Assert.Equal (Vector3.zero, Go ("ConfirmDeleteInterface").transform.localPosition);
			Assert.Equal ("users:1=Ann>girl>2;2=Bob>boy>1;3=Cy>boy>1", Users ());
			Do ("click ConfirmDeleteInterface/deleteUser", "wait 1");
			Assert.Equal ("users:2=Bob>boy>1;3=Cy>boy>1", Users ());
			Assert.Equal ("Bob Cy", Names ());
			// After the deletion the panel has moved off again, and only Bob and Cy remain on the
			// page.
			Assert.NotEqual (Vector3.zero, Go ("ConfirmDeleteInterface").transform.localPosition);
			NoExceptions ();
		}

		[Fact]
		public void ThemeSavedThenLoadSceneOrIndex ()
		{
			Start ("CreateUserScene");
			Global.toLoadScene = "CalendarScene";
			// Without setGirl the user is a boy, and the first id in an empty list is 1. setTheme3
			// writes 3 into the third field, and toLoadScene sends the game through LoadScene to
			// CalendarScene after a second.
			Do ("send NameInput Insert Ann", "click createUser", "click setTheme3");
			Assert.Equal ("users:1=Ann>boy>3", Users ());
			Assert.Equal ("LoadScene", Now ());
			Do ("wait 1");
			Assert.Equal ("CalendarScene", Now ());
			// Before any user is picked the list is kept; then each theme is saved as its number.
			Start ("IndexScene");
			Users ("users:1=Ann>girl>;2=Bob>boy>1");
			Do ("wait 0.1", "click loadUser", "click setTheme2");
			Assert.Equal ("users:1=Ann>girl>;2=Bob>boy>1", Users ());
			Do ("click loadChooseUser", "wait 0.1", "click usercontainer/UserGirl(Clone)", "wait 0.1");
			// Each setTheme click rewrites Ann's third field with its number; Bob's entry is never
			// touched.
			foreach (string t in "1 2 4 5".Split (' ')) {
				Do ("click loadUser", "click setTheme" + t);
				Assert.Equal ("users:1=Ann>girl>" + t + ";2=Bob>boy>1", Users ());
			}
			// The last theme set, 5, stays in Global, and the scene stays IndexScene.
			Assert.Equal ("1 Ann girl 5", Current ());
			Assert.Equal ("IndexScene", Now ());
			NoExceptions ();
		}

		[Fact]
		public void IndexShowsTheUserAndSavesSettings ()
		{
			Start ("UserScene");
			Users ("users:3=Ann>girl>4;5=Bob>boy>1");
			string game = Path.Combine (Data, "3_toothbattle_game.txt");
			// The game file lines are time in seconds, sound, difficult, mode and records. 175 s
			// shows as 02 : 55, difficult 2 checks CheckMiddle and mode 2 checks CheckXunLian.
			File.WriteAllText (game, "time:175\nsound:on\ndifficult:2\nmode:2\nrecord:2024-01-05=2\n");
			Do ("wait 0.1", "click usercontainer/UserGirl(Clone)", "wait 0.1", "click BtnConfig");
			Assert.Equal ("Ann,你好!", Text ("UserName"));
			Assert.Equal ("girl_head", Sprite ("UserHead"));
			Assert.Equal ("bg_4", Sprite ("IndexBg"));
			Assert.Equal ("02 : 55", Text ("timeLabel"));
			Assert.True (Go ("CheckXunLian").GetComponent<UIToggle> ().value && Go ("CheckMiddle").GetComponent<UIToggle> ().value);
			// ShiZhan sets mode 1, Hard sets difficult 3, Sound turns sound off and minusBtn takes
			// 13 s off (175 - 13 = 162). confirmChange writes these and keeps the record line.
			Do ("click CheckShiZhan", "click CheckHard", "click CheckSound", "click minusBtn", "click confirmChange");
			Assert.Equal ("time:162 sound:off difficult:3 mode:1 record:2024-01-05=2", string.Join (" ", File.ReadAllLines (game)));
			// The next user, with no files, gets the first settings and none of Ann's records.
			Do ("click loadChooseUser", "wait 0.1", "click usercontainer/UserBoy(Clone)", "wait 0.1", "click BtnConfig");
			// 136 s, shown as 02 : 16, with sound on, difficult 1 and mode 0, are the first
			// values; the file written for user 5 has an empty record line.
			Assert.Equal ("02 : 16", Text ("timeLabel"));
			Assert.True (new[] { "CheckSound", "CheckSimple", "CheckQiMen" }.All (c => Go (c).GetComponent<UIToggle> ().value));
			Do ("click confirmChange");
			Assert.Equal ("time:136 sound:on difficult:1 mode:0 record:", string.Join (" ", File.ReadAllLines (Path.Combine (Data, "5_toothbattle_game.txt"))));
			NoExceptions ();
		}

		[Fact]
		public void StartGameChecksTheBrush ()
		{
			Start ("IndexScene");
			// With no brush connected, the check plays music_bluetooth and brings in the prompt
			// panel.
			Do ("wait 0.1", "click checkBluetooth", "wait 1");
			Assert.True (Logged ("audio: play music_bluetooth"));
			Assert.Equal (Vector3.zero, Go ("OpenBluetoothInterface").transform.localPosition);
			// Once connected, the check goes through LoadScene to GameScene.
			Do ("device connect", "click checkBluetooth");
			Assert.Equal ("LoadScene", Now ());
			Do ("wait 1");
			Assert.Equal ("GameScene", Now ());
			NoExceptions ();
			// On IPhonePlayer the logo messages sent to AndroidHolder decide. A showBlueToothLogo
			// before any check starts nothing, a hide after a check plays the prompt music, and a
			// show after that loads the game.
			Start ("IndexScene", RuntimePlatform.IPhonePlayer);
			Do ("wait 0.1", "send AndroidHolder showBlueToothLogo");
			Assert.Equal ("IndexScene", Now ());
			Do ("click checkBluetooth", "send AndroidHolder hideBlueToothLogo");
			Assert.True (Logged ("audio: play music_bluetooth"));
			Do ("send AndroidHolder showBlueToothLogo");
			Assert.Equal ("LoadScene", Now ());
			// An error from the brush opens the prompt.
			Start ("IndexScene");
			// A showInfo message carrying connect error brings up the same prompt as a failed
			// check.
			Do ("wait 0.1", "send AndroidHolder showInfo connect error", "wait 1");
			Assert.True (Logged ("audio: play music_bluetooth"));
			Assert.Equal (Vector3.zero, Go ("OpenBluetoothInterface").transform.localPosition);
			// While the brush stays away, the SDK is started once every 2 s and once each check
			// (every 101 frames), in one chain.
			Start ("IndexScene");
			Do ("wait 20");
			Assert.True (Log.Count (l => l == "sdk: STBInit") <= 12);
		}

		[Fact]
		public void LayoutHelpersFitTheScreen ()
		{
			Start ("IndexScene");
			// At 1280×720 and GameScale 2 the expected background is 1310×750, 30 more than the
			// screen each way. The head is 200×200, and its position (10, 20) is doubled to (20,
			// 40). Panels waiting off screen sit 750 up, the background's height.
			Screen.width = 1280;
			Screen.height = 720;
			GameMainUtil.GameScale = 2;
			Go ("UserHead").transform.localPosition = new Vector3 (10, 20, 0);
			try {
				Do ("wait 0.1");
				UISprite bg = Go ("IndexBg").GetComponent<UISprite> (), head = Go ("UserHead").GetComponent<UISprite> ();
				Assert.Equal ("1310 750 200 200", bg.width + " " + bg.height + " " + head.width + " " + head.height);
				Assert.Equal (new Vector3 (20, 40, 0), head.transform.localPosition);
				Assert.Equal (new Vector3 (1055, 495, 0), Go ("BtnConfig").transform.localPosition);
				Vector3 above = new Vector3 (0, 750, 0);
				Assert.Equal (above, Go ("ConfigInterface").transform.localPosition);
				Assert.Equal (above, Go ("OpenBluetoothInterface").GetComponent<TweenPosition> ().from);
				Assert.Equal (above, Go ("FirstInterface").GetComponent<TweenPosition> ().to);
				NoExceptions ();
			} finally {
				// The screen is put back to 1920×1080 even if an assertion fails, so later tests
				// see the size the debug test expects.
				Screen.width = 1920;
				Screen.height = 1080;
			}
		}

		[Fact]
		public void DebugScreensShowWhatTheyAreGiven ()
		{
			Start ("TestScene");
			File.WriteAllText (Path.Combine (Data, "toothbattle.txt"), "saved\n");
			Do ("wait 0.1");
			// InfoShow starts with the screen size, as width-height.
			Assert.Equal ("1920-1080", Go ("InfoShow").GetComponent<GUIText> ().text);
			TestShow.SHOW ("hi", 2);
			// hold touches 100, 200 for 0.1 s, after which InfoShow shows that point. fire
			// relabels BtnTest, gui draws TestShow's text as 2-->>hi, and each P toggles
			// Time.timeScale between 0 and 1. --saved comes from toothbattle.txt.
			Do ("hold 100 200 0.1", "send AndroidHolder fire", "gui", "key P");
			Assert.True (Logged ("gui: 2-->>hi") && Logged ("--saved"));
			Assert.Equal ("(100.0, 200.0, 0.0)", Go ("InfoShow").GetComponent<GUIText> ().text);
			Assert.Equal ("Fire", Text ("BtnTest/Label"));
			Assert.Equal (0, Time.timeScale);
			Do ("key P");
			Assert.Equal (1, Time.timeScale);
			NoExceptions ();
		}

		[Fact]
		public void AndroidShareReachesTheSdkWithItsArguments ()
		{
			Start ("TestScene");
			AndroidShare a = AndroidShare.getInstance ();
			a.STBInit ();
			a.STBBluetoothCheck ();
			// A second argument of 0 logs the _qimeng variant. The expected list has no line for
			// STBRegionDetect(8, 3) or STBClosed, so those calls must leave no sdk line.
			a.STBRegionDetect (4, 0);
			a.STBRegionDetect (6, 1);
			a.STBRegionDetect (7, 2);
			a.STBRegionDetect (8, 3);
			a.STBActionDetect ();
			a.STBClosed ();
			a.STBGetBrushID ("g");
			a.STBGetHWVersion ("g");
			a.STBGetFWVersion ("g");
			a.STBGetVoltage ("g");
			a.STBGetForce ();
			// UploadRecord logs as uploadData with its eight arguments in order.
			a.UploadRecord ("u", "d", "a", "h", "m", "b", "t", "i");
			a.STBUploadBrushRecord ("b", "a", "n", 2);
			a.STBUploadBrushRecordWithMoreInfo ("b", "u", "a", 1, 2, 3, "j", "x", 4, 5, 6, "t", "i");
			a.STBGetRegionTimeSetting (9);
			a.STBGetAllRegionTimeSetting ("b", "u");
			a.STBProcessDataForLocalRecord ("b", "u");
			a.STBGetDataForLocalRecord ();
			a.STBProcessDataForBaoxiang ("b", "u");
			a.STBGetDataForBaoxiang ();
			a.setUserID ("u");
			// callBack logs keyBack with its fixed message.
			a.callBack ();
			Assert.Equal (new string[] {
				"STBInit", "STBBluetoothCheck", "STBRegionDetect_qimeng 4", "STBRegionDetect 6", "STBRegionDetect 7", "STBActionDetect",
				"STBGetBrushID g", "STBGetHWVersion g", "STBGetFWVersion g", "STBGetVoltage g", "STBGetForce", "uploadData u d a h m b t i",
				"STBUploadBrushRecord b a n 2", "STBUploadBrushRecordWithMoreInfo b u a 1 2 3 j x 4 5 6 t i", "STBGetRegionTimeSetting 9",
				"STBGetAllRegionTimeSetting b u", "STBProcessDataForLocalRecord b u", "STBGetDataForLocalRecord", "STBProcessDataForBaoxiang b u",
				"STBGetDataForBaoxiang", "setUserID u", "keyBack 点击返回键！"
			}, Log.Where (l => l.StartsWith ("sdk: ")).Select (l => l.Substring (5)));
		}
	}
}

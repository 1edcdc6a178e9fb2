// GameScene through the host: brushing, germs and cannon, pause, the session's end, the brush link, audio.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class GameTests
	{
		/// <summary>
		/// Area number the device reports for each rabbit step index. Session sends Areas[i] for
		/// steps 0 to 11 (step 3 sends 12) and -1 for any later step, so the last step is never
		/// brushed.
		/// </summary>
		static readonly int[] Areas = { 0, 2, 4, 12, 6, 13, 7, 8, 9, 14, 10, 15, 11 };
		/// <summary>
		/// Log of the one shared session. It stays null until Session completes, so a run that
		/// throws leaves it null and the next caller starts over.
		/// </summary>
		static List<string> full;
		static string fullData;
		/// <summary>
		/// Time.time at which each step was first seen while playing, one entry per step in order.
		/// </summary>
		static List<float> starts = new List<float> ();
		/// <summary>
		/// Stars the album item gained in the second after the album scene opened.
		/// </summary>
		static int newStars;

		// One whole session for jobs 9 and 12: the brush follows the rabbit's steps but the last; a few looks on the way.
		static void Session ()
		{
			// Static fields outlive a single test, so only the first of the two callers plays the
			// session and the other reads its results.
			if (full != null) {
				return;
			}
			Start ("GameScene");
			Global.uid = "7";
			Global.uname = "Kim";
			Do ("device connect");
			(float, string)[] looks = { (11.5f, "HUD/Time"), (23, "Success"), (40, "tooth_close_1"), (53, "Water1"), (60, "brush_3"), (160, "tooth_open_1"), (171, "SuccessInterface"), (171, "SuccessInterface/BugNum"), (171, "OtherInterface/BtnPause") };
			int look = 0;
			while (Time.unscaledTime < 172) {
				// A step counts as new when play is on and the rabbit's index differs from the
				// last recorded one. With starts empty, Count - 1 is -1, so index 0 is recorded
				// first. Each recorded index must therefore follow the one before by exactly one.
				if (GameMainUtil.GameState != 0 && RabbitBrushController.CurrentIndex != starts.Count - 1) {
					starts.Add (Time.time);
					Do ("device area " + (RabbitBrushController.CurrentIndex < 12 ? Areas [RabbitBrushController.CurrentIndex] : -1));
				} else {
					// Looks must be sorted by time. At most one is shown per pass, so the three at
					// 171 go out on successive passes. An empty command just lets time run.
					Do (look < looks.Length && Time.unscaledTime >= looks [look].Item1 ? "show " + looks [look++].Item2 : "");
				}
			}
			NoExceptions ();
			Do ("click SuccessInterface/showBoxScene", "wait 0.5");
			// The item name joins NewIndex / 6 and NewIndex % 6 as digits, e.g. NewIndex 8 gives
			// "item12".
			Transform item = GameObject.Find ("ItemContainer/item" + BoxMainUtil.NewIndex / 6 + BoxMainUtil.NewIndex % 6 + "/Sprite").transform;
			int stars = item.childCount;
			Do ("wait 1");
			newStars = item.childCount - stars;
			// Stored only after every step above succeeded.
			full = Log;
			fullData = Data;
		}

		static void Saw (string path, string what)
		{
			// Passes if any logged line starts with the path shown active and also contains what.
			// An empty what matches any such line.
			Assert.Contains (full, l => l.StartsWith (path + ": active True") && l.Contains (what));
		}

		static Vector3 Scale (string path)
		{
			return GameObject.Find (path).transform.localScale;
		}

		[Fact]
		public void BrushingRunsThirteenTimedStepsWithTheWaterBreak ()
		{
			Session ();
			// Expected start of each of the 13 steps. The gap from 52 to 69.5 is longer than the
			// others and holds the water break. Each start may lag by up to 0.2 s.
			float[] want = { 10, 24, 38, 52, 69.5f, 79.5f, 91, 103, 113, 125, 136.5f, 146.5f, 158 };
			Assert.Equal (13, starts.Count);
			for (int i = 0; i < 13; i++) {
				Assert.InRange (starts [i], want [i], want [i] + 0.2f);
			}
			foreach (int s in new[] { 7, 9, 10, 11, 12, 13, 14, 25 }) {
				Assert.Contains ("audio: play sound" + s, full);
			}
			// sound16 comes with a failed step (see the germ test), and Session brushes every step
			// but the last.
			Assert.DoesNotContain ("audio: play sound16", full);
			Saw ("HUD/Time", "text \"00 : 11\"");
			Saw ("Success", "");
			Saw ("tooth_close_1", "sprite tooth_clean_1");
			Saw ("Water1", "");
			Saw ("brush_3", "");
			Saw ("tooth_open_1", "sprite tooth_clean_4");

			// Guided mode: a pulsing cover, the brush after 2 s, the step after 5 s; the rabbit grows, then shrinks.
			Start ("GameScene");
			// Set after Start but before any time passes, so the first step already runs guided.
			GameMainUtil.mode = 2;
			Do ("wait 11");
			Assert.NotEqual (Vector3.zero, Scale ("cover_index_1"));
			Assert.Null (GameObject.Find ("brush_0"));
			Do ("wait 2");
			Assert.NotNull (GameObject.Find ("brush_0"));
			// Still 0 two seconds after the brush appears: the step waits for the guided cover.
			Assert.Equal (0, GameMainUtil.GameState);
			Do ("wait 18");
			Assert.Equal (1, RabbitBrushController.CurrentIndex);
			// During a guided step the rabbit container is at scale 3 and y 0; five seconds later
			// it is back to scale 1 at y -150.
			Assert.Equal (new Vector3 (3, 3, 3), Scale ("RabbitRoot/container"));
			Assert.Equal (0, GameObject.Find ("RabbitRoot/container").transform.localPosition.y);
			Do ("wait 5");
			Assert.Equal (Vector3.one, Scale ("RabbitRoot/container"));
			Assert.Equal (-150, GameObject.Find ("RabbitRoot/container").transform.localPosition.y);
			NoExceptions ();
		}

		[Fact]
		public void GermsComeInWavesAndTheCannonShootsThem ()
		{
			Start ("GameScene");
			Global.utheme = "3";
			GameMainUtil.gameDifficult = 4;
			// 12.1 s puts play past the opening, inside step 0.
			Do ("wait 12.1");
			Transform bugs = GameObject.Find ("Bugs").transform, bullets = GameObject.Find ("Bullets").transform;
			// Theme 3 germs on the lanes.
			Do ("wait 6");
			foreach (Transform b in bugs) {
				Assert.StartsWith ("bug_3_", b.name);
				Assert.Contains (b.localPosition.y, GameMainUtil.allRoads);
			}
			// The remaining brush time of step 0 has already dropped below 12, so it is counting.
			float left = RabbitBrushController.brushtimes [0];
			Assert.True (left < 12);
			// A 0.1 s hold at this screen point fires exactly one bullet, named for theme 3.
			Do ("hold 1500 540 0.1");
			Assert.Equal ("bullet_3(Clone)", bullets.Cast<Transform> ().Single ().name);
			Do ("hold 1500 540 3.5");
			// Shooting does not touch the brush time, which stays where it was.
			Assert.Equal (left, RabbitBrushController.brushtimes [0]);
			Assert.True (GameMainUtil.BugDestoried > 0);
			int shots = bullets.childCount;
			// A fire message adds its bullet at once, before any more time passes.
			Do ("send AndroidHolder fire");
			Assert.Equal (shots + 1, bullets.childCount);
			// Between steps (paused) the germs stand still (the bullets fly on).
			Do ("wait 0.5");
			// Germ positions are snapshot here; 1.5 s later the game has paused between steps, and
			// each germ must be where it was.
			Dictionary<Transform, Vector3> at = bugs.Cast<Transform> ().ToDictionary (b => b, b => b.localPosition);
			Do ("wait 1.5");
			Assert.Equal (GameState.Pause, GameMainUtil.GameState);
			Assert.NotEmpty (bugs);
			foreach (Transform b in bugs) {
				Assert.Equal (at [b], b.localPosition);
			}
			// With no brushing, twenty more seconds end in failure, marked by failTime and
			// sound16.
			Do ("wait 20");
			Assert.True (GameMainUtil.failTime > 0);
			Assert.Contains ("audio: play sound16", Log);
			NoExceptions ();

			// Waves every 3 s of one to three germs (difficulty 4), each size coming.
			Start ("GameScene");
			GameMainUtil.gameDifficult = 4;
			Do ("wait 12.05");
			bugs = GameObject.Find ("Bugs").transform;
			List<int> waves = new List<int> ();
			// Each pass records germs added since the previous count (n starts at 0, so the first
			// entry is the count at 12.05 s). Over six waves, the distinct sizes must be exactly
			// 1, 2 and 3.
			for (int i = 0, n = 0; i < 6; i++) {
				waves.Add (bugs.childCount - n);
				n = bugs.childCount;
				Do ("wait 3");
			}
			Assert.Equal (new[] { 1, 2, 3 }, waves.Distinct ().OrderBy (w => w));
		}

		[Fact]
		public void PauseResumeRestartAndBackToTheIndex ()
		{
			Start ("GameScene");
			// With this set, a restart goes through LoadScene and then GameScene, as checked
			// below.
			Global.toLoadScene = "GameScene";
			GUIText timer = GameObject.Find ("HUD/Time").GetComponent<GUIText> ();
			Do ("wait 11", "click OtherInterface/BtnPause");
			// While paused the timer label is frozen, time scale is 0, the rabbit is gone and the
			// pause panel sits at the origin.
			string shown = timer.text;
			Do ("wait 2");
			Assert.Equal (shown, timer.text);
			Assert.Equal (0, Time.timeScale);
			Assert.Null (GameObject.Find ("RabbitRoot"));
			Assert.Equal (Vector3.zero, GameObject.Find ("PauseInterface").transform.localPosition);
			Do ("click PauseInterface/resumeGame", "wait 2");
			// After resume the timer moves again and the pause panel leaves the origin.
			Assert.NotEqual (shown, timer.text);
			Assert.Equal (GameState.Playing, GameMainUtil.GameState);
			Assert.NotNull (GameObject.Find ("RabbitRoot"));
			Assert.NotEqual (Vector3.zero, GameObject.Find ("PauseInterface").transform.localPosition);
			Do ("click OtherInterface/BtnPause", "click PauseInterface/restartGame", "wait 11");
			Assert.Equal (new[] { "scene: LoadScene", "scene: GameScene" }, Log.Where (l => l.StartsWith ("scene:")).TakeLast (2));
			Assert.Equal (GameState.Playing, GameMainUtil.GameState);
			Do ("click OtherInterface/BtnPause", "click PauseInterface/hidePauseAndShowFirst", "wait 1");
			Assert.Equal ("scene: IndexScene", Log.Last (l => l.StartsWith ("scene:")));

			// The failure screen's buttons (nothing shows it): play again, or back to the index.
			Start ("GameScene");
			// Each button loads its scene directly, so the log holds the first GameScene, the
			// replay and then IndexScene.
			Do ("click FailureInterface/restartGame", "click FailureInterface/backToFirst");
			Assert.Equal (new[] { "scene: GameScene", "scene: GameScene", "scene: IndexScene" }, Log.Where (l => l.StartsWith ("scene:")));
		}

		[Fact]
		public void SessionEndShowsKillsSavesTheDayAddsAnItemAndUploads ()
		{
			Session ();
			string today = DateTime.Now.ToString ("yyyy-MM-dd");
			Saw ("SuccessInterface", "position (0.0, 0.0, 0.0)");
			Assert.Contains ("no active object OtherInterface/BtnPause", full);
			// Each kill plays music_buggo once, so the BugNum label must show that same count.
			int kills = full.Count (l => l == "audio: play music_buggo");
			Assert.True (kills > 0);
			Saw ("SuccessInterface/BugNum", "text \"" + kills + "\"");
			// The game file carries the uid as a prefix, and today's record starts at 1 after one
			// session.
			Assert.Contains ("record:" + today + "=1", File.ReadAllLines (Path.Combine (fullData, "7_toothbattle_game.txt")));
			// The box file's first line, split on ':' and ',', holds exactly one value of 1: the
			// one new item.
			Assert.Single (File.ReadAllLines (Path.Combine (fullData, "7_toothbattle_box.txt")) [0].Split (':', ','), v => v == "1");
			Assert.Contains ("audio: play sound18", full);
			// The upload: each step's brushed time, the last (not brushed) less than its 10 s.
			Match up = Regex.Match (File.ReadAllText (Path.Combine (fullData, "uploads.txt")).Trim (), "^Kim\\|" + today + " [0-9:]+\\|12,12,12,10,10,10,10,10,10,10,10,10,([0-9.]+)\\|\\d+\\|1:[01]{24}\\|136\\|android\\|info$");
			Assert.InRange (float.Parse (up.Groups [1].Value), 0, 9);
			// The album button: the album shows the new item's star.
			Assert.Equal ("scene: BoxScene", full.Last (l => l.StartsWith ("scene:")));
			Assert.Equal (1, newStars);

			// A second session the same day (a short one, from the index) adds one to the day's record.
			Start ("IndexScene");
			// Today's record is already 1, so one more session must save 2. A time of 19 keeps
			// that session short enough to end within the 55 s wait.
			File.WriteAllText (Path.Combine (Data, "_toothbattle_game.txt"), "time:19\nrecord:" + today + "=1\n");
			Do ("device connect", "click checkBluetooth", "wait 55");
			Assert.Contains ("record:" + today + "=2", File.ReadAllLines (Path.Combine (Data, "_toothbattle_game.txt")));

			// iOS: the native layer gets the upload (it prints to the host process's stdout).
			Process p = Process.Start (new ProcessStartInfo ("dotnet", "\"" + Path.Combine (AppContext.BaseDirectory, "Host.dll") + "\" --platform IPhonePlayer --scene GameScene --data \"" + Data + "/ios\"") {
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			});
			// Closing stdin after a single command lets the child run to its end.
			p.StandardInput.Write ("wait 200\n");
			p.StandardInput.Close ();
			// Stdout is read to the end before WaitForExit, so a full pipe cannot stall the child.
			string output = p.StandardOutput.ReadToEnd ();
			p.WaitForExit ();
			Assert.Matches ("ios: uploadData [^|]*\\|" + today + " [0-9:]+\\|[0-9.,]+\\|\\d+\\|1:[01]{24}\\|136\\|ios\\|info", output);
		}

		[Fact]
		public void TheBrushLinksWhilePlaying ()
		{
			Start ("GameScene");
			Do ("device id B42", "device connect", "wait 3");
			Assert.Equal (Vector3.one, Scale ("HUD/BlueToothLogo"));
			Assert.Equal ("B42", GameMainUtil.BrushId);
			Assert.True (BoxRecordInterface.hasBrushId);
			// No area check is reported before play begins.
			Assert.DoesNotContain (Log, l => l.StartsWith ("activity: areaCheck"));
			// Mode 0 fires on any brushed area, mode 1 only on the step's.
			Do ("device area 5", "wait 8");
			Assert.Contains ("activity: areaCheck 0 0", Log);
			Assert.True (GameObject.Find ("Bullets").transform.childCount > 0);
			GameMainUtil.mode = 1;
			// Counts every fire sound so far.
			Func<int> shots = () => Log.Count (l => l == "audio: play music_fire");
			int fired = shots ();
			Do ("wait 2");
			Assert.Equal (fired, shots ());
			// Area 0 is step 0's area (Areas[0]), so mode 1 fires again only after it.
			Do ("device area 0", "wait 1");
			Assert.True (shots () > fired);
			Do ("device disconnect", "wait 2.5");
			Assert.Equal (Vector3.zero, Scale ("HUD/BlueToothLogo"));

			Start ("GameScene", RuntimePlatform.IPhonePlayer);
			// On iPhone the messages go to AndroidHolder too. Extra arguments are ignored, and
			// "fire x" still adds exactly one bullet.
			Do ("wait 1", "send AndroidHolder showBlueToothLogo on", "send AndroidHolder setBrushId B7", "send AndroidHolder fire x");
			Assert.Equal (Vector3.one, Scale ("HUD/BlueToothLogo"));
			Assert.Equal ("B7", GameMainUtil.BrushId);
			Assert.Equal (1, GameObject.Find ("Bullets").transform.childCount);
			Do ("send AndroidHolder hideBlueToothLogo off");
			Assert.Equal (Vector3.zero, Scale ("HUD/BlueToothLogo"));
			NoExceptions ();
		}

		[Fact]
		public void ParticlesOfAKillDrawInTheEffectsLayer ()
		{
			Start ("GameScene");
			Do ("wait 13");
			GameObject sparks = null;
			// Fires up to 300 times until a kill leaves fireworks.
			for (int i = 0; i < 300 && sparks == null; i++) {
				Do ("send AndroidHolder fire");
				sparks = GameObject.Find ("fireworks(Clone)/particles");
			}
			Assert.NotNull (sparks);
			// The layer is read after one more step, not in the step the object appeared.
			Do ("");
			Assert.Equal ("Effects", sparks.GetComponent<Renderer> ().sortingLayerName);
		}

		[Fact]
		public void MusicAndSoundsPlayUnlessSoundIsOff ()
		{
			Start ("GameScene");
			Do ("wait 11", "hold 1500 540 1", "click OtherInterface/BtnPause", "click PauseInterface/resumeGame");
			foreach (string s in new[] { "music_bg", "sound5", "music_jishiqi", "sound7", "music_fire" }) {
				Assert.Contains ("audio: play " + s, Log);
			}
			// Pausing and resuming starts the background music a second time.
			Assert.Equal (2, Log.Count (l => l == "audio: play music_bg"));

			// Sound off, a short session to its end with kills: not a sound.
			Start ("GameScene");
			GameMainUtil.soundOn = false;
			// A 19 s session lets a 42 s hold of the cannon reach the end screen.
			GameMainUtil.totalGameTime = 19;
			Do ("wait 11", "hold 1500 540 1", "click OtherInterface/BtnPause", "click PauseInterface/resumeGame", "hold 1500 540 42");
			// A non-zero kill count shows that germs died, yet with sound off the log must hold no
			// audio line at all.
			Assert.NotEqual ("0", GameObject.Find ("SuccessInterface/BugNum").GetComponent<UILabel> ().text);
			Assert.DoesNotContain (Log, l => l.StartsWith ("audio:"));
		}
	}
}

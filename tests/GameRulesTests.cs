// The rules GameScene rests on: the rabbit's step times, notBrush, the handlers' area ids,
// germs' blood and escapes, the game file.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class GameRulesTests
	{
		static RabbitBrushController Rabbit ()
		{
			return GameObject.Find ("RabbitContainer").GetComponent<RabbitBrushController> ();
		}

		/// <summary>
		/// Index 0 is a germ and index 3 a boss, as ABossTakesFiveHitsAGermTwo expects.
		/// </summary>
		static GameObject[] Bugs ()
		{
			return GameObject.Find ("BugProducer").GetComponent<BugProducer> ().bugPrefabs;
		}

		[Fact]
		public void StepTimesStretchByWholeSecondsOfTheLongerSession ()
		{
			Start ("GameScene");
			// Set before the first frame. The default 136 splits as 3 × 12 + 10 × 10. 200 leaves
			// 64 s more, 64/13 ≈ 4.9, so each step gains 4 whole seconds, giving 16 and 14, 188 in
			// all.
			GameMainUtil.totalGameTime = 200;
			Do ("");
			int[] want = { 16, 16, 16, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14 };
			Assert.Equal (want, Rabbit ().times);
			Assert.Equal (want.Select (t => (float)t), RabbitBrushController.brushtimes);
			Assert.Equal ("00 : 16", GameObject.Find ("HUD/Time").GetComponent<GUIText> ().text);
		}

		[Fact]
		public void NotBrushCountsTheCurrentStepDownAndNothingPastTheLast ()
		{
			Start ("GameScene");
			Do ("");
			// Only step 4 loses one frame's deltaTime; all others keep the first times.
			float[] want = { 12, 12, 12, 10, 10 - Time.deltaTime, 10, 10, 10, 10, 10, 10, 10, 10 };
			RabbitBrushController.CurrentIndex = 4;
			Rabbit ().notBrush ();
			Assert.Equal (want, RabbitBrushController.brushtimes);
			// Index 13 is past the last step (12), so nothing changes.
			RabbitBrushController.CurrentIndex = 13;
			Rabbit ().notBrush ();
			Assert.Equal (want, RabbitBrushController.brushtimes);
		}

		[Fact]
		public void HandlersMapStepsToAreaIdsAndOthersToMinusOne ()
		{
			Start ("GameScene");
			// The area id of each of the 13 steps. getAreaId is private, so it is called by
			// reflection; both handlers must give these ids, and -1 for indexes -1 and 13.
			int[] ids = { 0, 2, 4, 12, 6, 13, 7, 8, 9, 14, 10, 15, 11 };
			MonoBehaviour[] handlers = { GameObject.Find ("AndroidHolder").GetComponent<AndroidHandler_Orgin> (), new GameObject ("ios").AddComponent<IOSHandler> () };
			foreach (MonoBehaviour h in handlers) {
				for (int i = -1; i <= 13; i++) {
					RabbitBrushController.CurrentIndex = i;
					Assert.Equal (i >= 0 && i < 13 ? ids [i] : -1, h.GetType ().GetMethod ("getAreaId", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (h, null));
				}
			}
		}

		[Fact]
		public void ABossTakesFiveHitsAGermTwo ()
		{
			Start ("GameScene");
			Do ("");
			GameObject bullet = GameObject.Find ("cannon").GetComponent<CannonController> ().bulletPrefabs [0];
			foreach (int k in new[] { 0, 3 }) {
				GameObject bug = (GameObject)Object.Instantiate (Bugs () [k]);
				Transform blood = bug.transform.Find ("bug_blood");
				List<float> bar = new List<float> ();
				int hits = 0;
				// A destroyed bug compares equal to null, which ends the loop; 9 caps the hits in
				// case it never dies.
				for (; bug != null && hits < 9; hits++) {
					Object.Instantiate (bullet);
					Do ("", "");
					bar.Add (blood.localScale.x);
				}
				Assert.Equal (k == 3 ? 5 : 2, hits);
				// The bar shows the blood left of its full width (1): 80, 60, 40, 20 for a boss.
				Assert.Equal (k == 3 ? new[] { 0.8f, 0.6f, 0.4f, 0.2f } : new[] { 0.5f }, bar.SkipLast (1));
			}
			// The germ and the boss both count as destroyed.
			Assert.Equal (2, GameMainUtil.BugDestoried);
		}

		[Fact]
		public void AnEscapeFailsTheStep ()
		{
			Start ("GameScene");
			Do ("wait 10.1");
			TimeHandler th = GameObject.Find ("HUD/Time").GetComponent<TimeHandler> ();
			// A germ spawned on the castle escapes at once, failing the current step.
			Object.Instantiate (Bugs () [0], GameObject.Find ("castle").transform.position, Quaternion.identity);
			Do ("", "");
			Assert.Equal (1, GameMainUtil.failTime);
			Assert.True (th.fail);
			// After the step ends, the Failure mark shows, sound16 plays and fail is cleared for
			// the next step.
			Do ("wait 12.5");
			Assert.NotNull (GameObject.Find ("RabbitMask/scale/Failure"));
			Assert.Contains ("audio: play sound16", Log);
			Assert.False (th.fail);
		}

		[Fact]
		public void GameFileRoundTripsSettingsAndRecordsEvenNone ()
		{
			Start ("GameScene");
			Global.uid = "3";
			GameMainUtil.totalGameTime = 201;
			GameMainUtil.soundOn = false;
			GameMainUtil.gameDifficult = 3;
			GameMainUtil.mode = 2;
			GameMainUtil.recordMap = new Hashtable { { "2024-03-07", 2 }, { "2024-03-08", 1 } };
			GameMainUtil.SaveSetting ();
			// The fields are zeroed first so that ReadSetting must restore every value from the
			// file.
			GameMainUtil.totalGameTime = GameMainUtil.gameDifficult = GameMainUtil.mode = 0;
			GameMainUtil.soundOn = true;
			GameMainUtil.recordMap = new Hashtable ();
			GameMainUtil.ReadSetting ();
			Assert.Equal ((201, false, 3, 2), (GameMainUtil.totalGameTime, GameMainUtil.soundOn, GameMainUtil.gameDifficult, GameMainUtil.mode));
			Assert.Equal (new Hashtable { { "2024-03-07", 2 }, { "2024-03-08", 1 } }, GameMainUtil.recordMap);

			GameMainUtil.recordMap.Clear ();
			// An empty map still writes a record: line, and reading it back empties a map that had
			// an entry.
			GameMainUtil.SaveSetting ();
			Assert.Contains ("record:", File.ReadAllLines (Path.Combine (Data, "3_toothbattle_game.txt")));
			GameMainUtil.recordMap ["2024-03-07"] = 2;
			GameMainUtil.ReadSetting ();
			Assert.Empty (GameMainUtil.recordMap);
		}

		[Fact]
		public void GameFileKeepsTheLaterCountOfARepeatedDateAndAMissingOneGivesTheFirstValues ()
		{
			Start ("GameScene");
			Global.uid = "3";
			string path = Path.Combine (Data, "3_toothbattle_game.txt");
			// The date appears twice; the later count, 4, wins.
			File.WriteAllLines (path, new[] { "time:149", "sound:off", "difficult:3", "mode:2", "record:2024-03-07=1;2024-03-07=4" });
			GameMainUtil.ReadSetting ();
			Assert.Equal (new Hashtable { { "2024-03-07", 4 } }, GameMainUtil.recordMap);
			// User 4 has no game file, so ReadSetting gives the first values and no records.
			Global.uid = "4";
			GameMainUtil.ReadSetting ();
			Assert.Equal ((136, true, 1, 0), (GameMainUtil.totalGameTime, GameMainUtil.soundOn, GameMainUtil.gameDifficult, GameMainUtil.mode));
			Assert.Empty (GameMainUtil.recordMap);
		}
	}
}

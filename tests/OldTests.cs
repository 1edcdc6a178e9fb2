/*
 * Checks two scenes outside the main game through the host's log and live objects. One is a 2D
 * platformer: firing, rocket direction, score shadow, bomb pickup, drowning and the reload. The
 * other is an older single-scene build of the brushing game: its settings file round trip, camera
 * layout, brush steps with the water stop and failure, a reset, and the bluetooth check.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class OldTests
	{
		static bool Active (string path)
		{
			// True only for an active object, since GameObject.Find skips inactive ones.
			return GameObject.Find (path) != null;
		}

		// The player shoots, picks up the falling bomb, drowns at ~5.5 s and the level reloads 2 s later.
		[Fact]
		public void PlatformerComponents ()
		{
			Start ("PlatformerScene");
			Do ("wait 0.1", "button Fire1");
			GameObject player = GameObject.Find ("Player");
			// The camera keeps the player's position, set back by 10 on z.
			Assert.Equal (player.transform.position + new Vector3 (0, 0, -10), Camera.main.transform.position);
			Assert.True (Logged ("audio: play Gun"));
			Assert.Equal (20, GameObject.Find ("rocket(Clone)").GetComponent<Rigidbody2D> ().velocity.x);
			// Facing left, it flies left.
			player.GetComponent<PlayerControl> ().facingRight = false;
			Do ("button Fire1");
			// The newest rocket flies at -20 once the player faces left.
			Assert.Equal (-20, Player.FindAll ("rocket(Clone)").Last ().GetComponent<Rigidbody2D> ().velocity.x);
			GameObject.Find ("Score").GetComponent<Score> ().score = 5;
			Do ("wait 1");
			// A score set directly shows in the shadow label within a second.
			Assert.Equal ("Score: 5", GameObject.Find ("ScoreShadow").GetComponent<GUIText> ().text);
			Assert.True (Logged ("audio: play taunt"));
			Do ("wait 2.5");
			Assert.True (Logged ("animator: bombCrate Land"));
			Assert.True (Logged ("audio: play bombPickup"));
			Assert.Equal (1, player.GetComponent<LayBombs> ().bombCount);
			Assert.True (Active ("enemy1(Clone)") || Active ("enemy2(Clone)"));
			Assert.True (Logged ("particles: play spawnParticles"));
			Do ("wait 2");
			// After drowning, the player and health bar are gone and the camera stops following.
			// Two seconds later the scene has loaded a second time.
			Assert.False (Active ("Player"));
			Assert.True (Active ("splash(Clone)"));
			Assert.False (Active ("HealthBar"));
			Assert.False (Camera.main.GetComponent<FollowPlayer> ().enabled);
			Do ("wait 2");
			Assert.True (Active ("Player"));
			Assert.Equal (2, Log.FindAll (l => l == "scene: PlatformerScene").Count);
			NoExceptions ();
		}

		[Fact]
		public void OldSingleSceneVersion ()
		{
			Start ("OldScene");
			// Written after Start but before time passes, so the scene reads these settings.
			File.WriteAllText (Path.Combine (Data, "toothbattle.txt"), "time:3\nsound:on\ndifficult:2\nrecord:2026-12-01=2\nbook:2=9\n");
			Do ("wait 3");
			Assert.Equal (3.84f, Camera.main.orthographicSize, 3);
			Assert.Equal (1.125f, OldMainUtil.allRoads [0], 3);
			Assert.False (OldMainUtil.rabbitRoot.activeSelf);
			Camera rabbitCamera = GameObject.Find ("RabbitCamera").GetComponent<Camera> ();
			Assert.Equal (0.3f, rabbitCamera.rect.width, 1);
			Assert.Equal (3, rabbitCamera.orthographicSize, 1);
			Assert.True (Logged ("audio: play sound6"));
			Assert.True (Logged ("activity: initAndConnect"));

			// Book 2 has progress saved, so it is unlocked with 9 pages and book 3 stays locked.
			// Saving rewrites the file exactly as read.
			OldMainUtil.ReadSetting ();
			Assert.False (Active ("BookCube2/Lock"));
			Assert.True (Active ("BookCube3/Lock"));
			Assert.Equal (9, GameObject.Find ("Book2").GetComponent<BookManager> ().maxPage);
			OldMainUtil.SaveSetting ();
			Assert.Equal ("time:3\nsound:on\ndifficult:2\nrecord:2026-12-01=2\nbook:2=9\n", File.ReadAllText (Path.Combine (Data, "toothbattle.txt")));

			Do ("click initStartBrush");
			Assert.True (Active ("RabbitContainer/brush0"));
			Do ("wait 10.5");
			Assert.True (Logged ("audio: play sound19"));
			Assert.True (OldMainUtil.rabbitRoot.transform.Find ("Success").gameObject.activeSelf);
			Do ("wait 2");
			Assert.True (Active ("RabbitContainer/brush1"));
			Assert.Equal ("cleantooth0", GameObject.Find ("tooth_close_0").GetComponent<SpriteRenderer> ().sprite.name);
			// By now brushing stops for the water; clicking it moves on to brush3.
			Do ("wait 24");
			Do ("click Water1");
			Assert.True (Active ("RabbitContainer/brush3"));
			// A brush failure plays sound16, and about 4 s later the next step starts.
			Do ("send RabbitContainer brushFailure");
			Assert.True (Logged ("audio: play sound16"));
			Do ("wait 4.1");
			Assert.True (Active ("RabbitContainer/brush4"));
			// Reset and run again: step 3 stops for the water once more.
			Do ("send RabbitContainer initState", "click initStartBrush", "wait 36.5");
			Assert.True (Active ("Water1"));
			Assert.False (Active ("RabbitContainer/brush3"));

			Assert.False (Logged ("audio: play music_bluetooth"));
			// With no device, the check plays the bluetooth sound and moves its panel to the
			// origin. Once a device is connected, it loads LoadScene instead.
			IndexAndroidHandler_Orgin.CheckBluetooth ();
			Do ("wait 1");
			Assert.True (Logged ("audio: play music_bluetooth"));
			Assert.Equal (Vector3.zero, GameObject.Find ("OpenBluetoothInterface").transform.localPosition);
			Do ("device connect");
			IndexAndroidHandler_Orgin.CheckBluetooth ();
			Do ("wait 0.1");
			Assert.True (Logged ("scene: LoadScene"));
			NoExceptions ();
		}
	}
}

// PlatformerScene: the 2D platformer sample's components, built as the scene file would hold it.
// The player runs right over a bomb pickup that parachutes onto the ground, then into the water
// (Remover), and the level reloads; enemies drop from the Spawner into the water.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void PlatformerScene ()
		{
			PlayerControl player = Add<PlayerControl> ("Player", null, -6, 1);
			GameObject hero = player.gameObject;
			hero.tag = "Player";
			player.taunts = new AudioClip[] { Clip ("taunt0"), Clip ("taunt1") };
			hero.AddComponent<LayBombs> ();
			hero.AddComponent<Animator> ();
			hero.AddComponent<Collider2D> ();
			hero.AddComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			Gun gun = Add<Gun> ("Gun", hero);
			gun.gameObject.AddComponent<AudioSource> ();
			GameObject rocket = Obj ("rocket");
			rocket.AddComponent<Collider2D> ().radius = 0.2f;
			gun.rocket = rocket.AddComponent<Rigidbody2D> ();
			Prefab (rocket);
			Camera cam = MainCamera ();
			cam.gameObject.AddComponent<FollowPlayer> ().offset = new Vector3 (0, 0, -10);
			Obj ("HealthBar", null, -6, 2).tag = "HealthBar";
			GameObject ground = Obj ("ground");
			ground.tag = "ground";
			ground.AddComponent<Collider2D> ();
			GameObject crate = Obj ("bombCrate", null, 0, 5);
			crate.AddComponent<Animator> ();
			crate.AddComponent<Rigidbody2D> ().velocity = new Vector2 (0, -3);
			BombPickup bomb = Add<BombPickup> ("bomb", crate);
			bomb.pickupClip = Clip ("bombPickup");
			bomb.gameObject.AddComponent<Collider2D> ();
			Remover water = Add<Remover> ("Water", null, 6, 1);
			water.gameObject.AddComponent<Collider2D> ();
			water.splash = Prefab (Obj ("splash"));
			GUIText score = Add<GUIText> ("Score", null, 0.5f, 0.95f);
			score.gameObject.AddComponent<Score> ();
			ScoreShadow shadow = Add<ScoreShadow> ("ScoreShadow");
			shadow.guiCopy = score.gameObject;
			shadow.gameObject.AddComponent<GUIText> ();
			Spawner spawner = Add<Spawner> ("Spawner", null, 6, 6);
			Add<ParticleSystem> ("spawnParticles", spawner.gameObject);
			spawner.enemies = new GameObject[] { Enemy ("enemy1"), Enemy ("enemy2") };
		}

		static GameObject Enemy (string name)
		{
			GameObject enemy = Obj (name);
			enemy.AddComponent<Collider2D> ();
			enemy.AddComponent<Rigidbody2D> ().velocity = new Vector2 (0, -3);
			return Prefab (enemy);
		}
	}
}

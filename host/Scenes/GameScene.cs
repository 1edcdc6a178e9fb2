// GameScene: the rabbit's 13 brushing steps with the water break, germs on five lanes, the cannon,
// the HUD, the pause, success and failure interfaces and the brush link on AndroidHolder.
using UnityEngine;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void GameScene ()
		{
			MainCamera ().gameObject.AddComponent<MouseHandler> ();
			Add<GameMainUtil> ("GameMainUtil");
			Audio ();
			// The background gets a SpriteRenderer and five sprites from Arts with the game_bg_
			// prefix.
			BackgroundController bg = Add<BackgroundController> ("env_bg");
			bg.gameObject.AddComponent<SpriteRenderer> ();
			bg.backgrounds = Arts ("game_bg_", 5);
			// The castle is placed at (-5, 0.2), tagged castle and given a collider of radius 1.2.
			// The cannon further down stands just to its right at x = -4.6.
			GameObject castle = Obj ("castle", null, -5, 0.2f);
			castle.tag = "castle";
			castle.AddComponent<SpriteRenderer> ().sprite = Art ("castle");
			castle.AddComponent<Collider2D> ().radius = 1.2f;
			Obj ("Bugs");
			Obj ("Bullets");
			Rabbit ();

			GameObject ui = Obj ("UI Root");
			InterfaceController ic = ui.AddComponent<InterfaceController> ();
			GameObject hud = Obj ("HUD", ui);
			Add<GUIText> ("Time", hud).gameObject.AddComponent<TimeHandler> ();
			Widget ("BlueToothLogo", hud, "bluetooth").gameObject.AddComponent<RightTopPosition> ();
			GameObject other = Obj ("OtherInterface", ui);
			Widget ("cover", other, "cover");
			Button ("BtnPause", other, ic, "pauseGame").gameObject.AddComponent<SetSpriteScale> ();
			// Pause, success and failure are built by Interface, so each is a Panel that also
			// carries SetInterfacePosition.
			GameObject pause = Interface ("PauseInterface", ui);
			Button ("resumeGame", pause, ic, "resumeGame");
			Button ("restartGame", pause, ic, "restartGame");
			Button ("hidePauseAndShowFirst", pause, ic, "hidePauseAndShowFirst");
			GameObject success = Interface ("SuccessInterface", ui);
			SuccessController sc = success.AddComponent<SuccessController> ();
			Label ("BugNum", success, "0");
			TweenScale box = Widget ("box", success, "box").gameObject.AddComponent<TweenScale> ();
			// The reward box starts at scale zero, as does its tween's from value. The half-second
			// tween stays disabled until something enables it.
			box.transform.localScale = box.from = Vector3.zero;
			box.duration = 0.5f;
			box.enabled = false;
			Widget ("BookPage", success, "book_page");
			Widget ("BtnBook", success, "book");
			Button ("restartGame", success, sc, "restartGame");
			Button ("showBoxScene", success, sc, "showBoxScene");
			Button ("backToFirst", success, sc, "backToFirst");
			GameObject failure = Interface ("FailureInterface", ui);
			FailureController fc = failure.AddComponent<FailureController> ();
			Button ("restartGame", failure, fc, "restartGame");
			Button ("backToFirst", failure, fc, "backToFirst");

			// Fireworks where a germ dies or escapes; germs by theme slice (the last of each a boss).
			GameObject fireworks = Obj ("fireworks");
			fireworks.AddComponent<FireworksController> ();
			GameObject particles = Obj ("particles", fireworks);
			particles.AddComponent<ParticleSystem> ();
			particles.AddComponent<Renderer> ();
			particles.AddComponent<SetParticleSortingLayer> ().sortingLayerName = "Effects";
			// Prefab is called once the particle child, on the Effects sorting layer, is in place.
			// Every germ then points at this same fireworks object.
			Prefab (fireworks);
			BugProducer bp = Add<BugProducer> ("BugProducer");
			// Five themes with 4, 5, 3, 4 and 4 germs make 20, the size of bugPrefabs. n counts
			// across themes, so bug_2_0 lands at index 4 and bug_5_3 at index 19.
			int[] slices = { 4, 5, 3, 4, 4 };
			bp.bugPrefabs = new GameObject[20];
			for (int t = 0, n = 0; t < 5; t++) {
				for (int k = 0; k < slices [t]; k++, n++) {
					BugController bug = Add<BugController> ("bug_" + (t + 1) + "_" + k);
					// Only the last kind in each theme is a boss, for example bug_1_3 and bug_2_4.
					// A boss gets a collider of radius 0.5 instead of 0.3.
					bug.isBoss = k == slices [t] - 1;
					bug.fireworksPrefab = fireworks;
					bug.gameObject.AddComponent<SpriteRenderer> ().sprite = Art (bug.name);
					bug.gameObject.AddComponent<Collider2D> ().radius = bug.isBoss ? 0.5f : 0.3f;
					Add<SpriteRenderer> ("bug_blood", bug.gameObject, 0, 0.5f).sprite = Art ("blood");
					bp.bugPrefabs [n] = Prefab (bug.gameObject);
				}
			}
			CannonController cannon = Add<CannonController> ("cannon", null, -4.6f, 0.2f);
			cannon.bulletPrefabs = new GameObject[5];
			// Five bullet kinds, bullet_1 to bullet_5, each tagged bullet with a collider of
			// radius 0.2, fill the cannon's array at indices 0 to 4.
			for (int i = 0; i < 5; i++) {
				BulletController b = Add<BulletController> ("bullet_" + (i + 1));
				b.tag = "bullet";
				b.gameObject.AddComponent<SpriteRenderer> ().sprite = Art (b.name);
				b.gameObject.AddComponent<Collider2D> ().radius = 0.2f;
				cannon.bulletPrefabs [i] = Prefab (b.gameObject);
			}
			// IOSHandler is added only on iPhone and AndroidHandler_Orgin on every other platform,
			// so Application.platform must be set before the scene is built, as Session.Start
			// does.
			Obj ("AndroidHolder").AddComponent (Application.platform == RuntimePlatform.IPhonePlayer ? typeof(IOSHandler) : typeof(AndroidHandler_Orgin));
		}

		// A dialog above the screen that its TweenPosition slides in.
		static GameObject Interface (string name, GameObject parent)
		{
			GameObject go = Panel (name, parent).gameObject;
			go.AddComponent<SetInterfacePosition> ();
			return go;
		}

		// RabbitRoot/container/RabbitCanvas: the toothpaste push, then the rabbit in RabbitMask/scale.
		static void Rabbit ()
		{
			// The container starts at (0, -150). Its TweenPosition runs from (0, -600) up to that
			// spot and its TweenScale from zero, and both stay disabled until something enables
			// them.
			GameObject container = Obj ("container", Obj ("RabbitRoot"), 0, -150);
			TweenScale ts = container.AddComponent<TweenScale> ();
			ts.from = Vector3.zero;
			TweenPosition tp = container.AddComponent<TweenPosition> ();
			tp.from = new Vector3 (0, -600, 0);
			tp.to = container.transform.localPosition;
			ts.enabled = tp.enabled = false;
			RabbitCanvasController canvas = Add<RabbitCanvasController> ("RabbitCanvas", container);
			GameObject scale = Obj ("scale", Obj ("RabbitMask", canvas.gameObject));
			Add<Image> ("Success", scale).sprite = Art ("success");
			Add<Image> ("Failure", scale).sprite = Art ("failure");
			RabbitBrushController rbc = Add<RabbitBrushController> ("RabbitContainer", scale);
			GameObject rc = rbc.gameObject;
			Add<Image> ("before_1", rc).sprite = Art ("rabbit_close");
			Add<Image> ("before_2", rc).sprite = Art ("rabbit_open");
			rbc.dirtytoothes = Arts ("tooth_dirty_", 5);
			rbc.cleantoothes = Arts ("tooth_clean_", 5);
			rbc.tooth1 = Obj ("tooth_close", rc);
			rbc.tooth2 = Obj ("tooth_open", rc);
			// Indices 0 to 2 become tooth_close_0 to tooth_close_2 under tooth1, and indices 3 and
			// 4 become tooth_open_0 and tooth_open_1 under tooth2. Each shows the dirty sprite of
			// the same index, so i = 4 gives tooth_open_1 with dirtytoothes[4].
			for (int i = 0; i < 5; i++) {
				Add<Image> (i < 3 ? "tooth_close_" + i : "tooth_open_" + (i - 3), i < 3 ? rbc.tooth1 : rbc.tooth2).sprite = rbc.dirtytoothes [i];
			}
			for (int i = 0; i < 2; i++) {
				Add<Image> ("toptooth_" + i, rc).sprite = Art ("toptooth_" + i);
			}
			// Thirteen brush images, brush_0 to brush_12, fill brushes in order. Each is followed
			// by a pulsing cover_index marker numbered from 1, so brush_0 pairs with
			// cover_index_1.
			rbc.brushes = new GameObject[13];
			for (int i = 0; i < 13; i++) {
				Image brush = Add<Image> ("brush_" + i, rc);
				brush.sprite = Art (brush.name);
				rbc.brushes [i] = brush.gameObject;
				Add<ScaleSelfPingpong> ("cover_index_" + (i + 1), rc).gameObject.AddComponent<Image> ().sprite = Art ("cover_index");
			}

			// The water break: drink, water in the mouth, spit, then bend over and brush on.
			GameObject water = Obj ("Water1", rc);
			GameObject drink = Obj ("drink", water);
			PlayDrink pd = Add<PlayDrink> ("rabbit_water_0", drink);
			PlayMouse pm = Add<PlayMouse> ("rabbit_water_1", drink);
			BrushContinue bc = Add<BrushContinue> ("rabbit_water_2", water);
			// Each water step sends its event 1.5 seconds in: showWater1, then showWater2, then
			// step2. pd and pm each hold the next step's object, and only rabbit_water_0 starts
			// active.
			Events (pd.gameObject, 1.5f, "showWater1");
			Events (pm.gameObject, 1.5f, "showWater2");
			Events (bc.gameObject, 1.5f, "step2");
			pd.rabbit_water_1 = pm.gameObject;
			pm.rabbit_water_2 = bc.gameObject;
			bc.RabbitBrush = rc;
			bc.RabbitStep3 = Obj ("rabbit_step3", water);
			pm.gameObject.SetActive (false);
			bc.gameObject.SetActive (false);
			bc.RabbitStep3.SetActive (false);

			RabbitPushController push = Add<RabbitPushController> ("NewPush", canvas.gameObject);
			Image paste = Add<Image> ("toothpaste", push.gameObject);
			paste.sprite = Art ("paste_empty");
			push.toothpaste = paste.gameObject;
			push.fullpaste = Art ("paste_full");
			// The push sends showPaste at 1 second, changePaste at 2.5 and startGame at 4. The
			// paste image starts as paste_empty with paste_full kept aside, and both the push and
			// the paste start inactive.
			Events (push.gameObject, 1, "showPaste", 2.5f, "changePaste", 4, "startGame");
			paste.gameObject.SetActive (false);
			push.gameObject.SetActive (false);
			canvas.push = push.gameObject;
		}
	}
}

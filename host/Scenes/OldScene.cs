// OldScene: the older single-scene version (OldMainUtil, RabbitBrushController_old,
// RabbitCameraController, IndexAndroidHandler_Orgin), built as its scene file would hold it.
// Its books are what OldMainUtil.ReadSetting looks up; "Time" carries a disabled TimeHandler for
// the old steps' timer (its Awake finds RabbitContainer).
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void OldScene ()
		{
			MainCamera ();
			GameObject holder = Audio ().gameObject;
			holder.AddComponent<IndexAudioController> ().music = Add<AudioSource> ("music_bluetooth", holder);
			Obj ("castle", null, -5, 0);
			GameObject ui = Obj ("UI Root");
			// All nine dialogs are made before the GameObject.Find calls below, which look up
			// BookInterface and FirstInterface by name.
			foreach (string s in new string[] { "FirstInterface", "PauseInterface", "SettingInterface", "SuccessInterface",
				"FailureInterface", "CalendarInterface", "BookInterface", "BoxInterface", "OpenBluetoothInterface" }) {
				Panel (s, ui);
			}
			GameObject book = GameObject.Find ("BookInterface");
			Widget ("BtnOK", book, "btnok");
			// BookCube1 to BookCube3 each get a Lock child with LockClick and the lock sprite.
			// Book1 to Book3 are root objects whose BookManager starts disabled.
			for (int i = 1; i < 4; i++) {
				Add<LockClick> ("Lock", Obj ("BookCube" + i, book)).gameObject.AddComponent<UISprite> ().spriteName = "lock";
				Add<BookManager> ("Book" + i).enabled = false;
			}
			Camera cam = Add<Camera> ("RabbitCamera");
			// RabbitCamera carries a disabled TweenOrthoSize from 8 to 3, and its
			// RabbitCameraController is handed the camera itself.
			TweenOrthoSize size = cam.gameObject.AddComponent<TweenOrthoSize> ();
			size.from = 8;
			size.to = 3;
			size.enabled = false;
			cam.gameObject.AddComponent<RabbitCameraController> ().rabbitCamera = cam;
			GameObject root = Obj ("RabbitRoot");
			Obj ("Success", root);
			Obj ("Failure", root);
			RabbitBrushController_old rabbit = Add<RabbitBrushController_old> ("RabbitContainer");
			GameObject r = rabbit.gameObject;
			// Thirteen brush objects, brush0 to brush12 without the underscore that GameScene
			// uses, all start inactive.
			rabbit.brushes = new GameObject [13];
			for (int i = 0; i < 13; i++) {
				rabbit.brushes [i] = Obj ("brush" + i, r);
				rabbit.brushes [i].SetActive (false);
			}
			rabbit.BgSprite = Art ("bg");
			rabbit.OldBgSprite = Art ("oldbg");
			rabbit.dirtytoothes = Arts ("dirtytooth", 5);
			rabbit.cleantoothes = Arts ("cleantooth", 5);
			rabbit.tooth1 = Obj ("tooth_close", r);
			rabbit.tooth2 = Obj ("tooth_open", r);
			// tooth_close shows dirty teeth 0 to 2 and tooth_open shows teeth 3 and 4 (index i +
			// 3). tooth_open starts inactive, so the closed mouth is what shows first.
			for (int i = 0; i < 3; i++) {
				Add<SpriteRenderer> ("tooth_close_" + i, rabbit.tooth1).sprite = rabbit.dirtytoothes [i];
			}
			for (int i = 0; i < 2; i++) {
				Add<SpriteRenderer> ("tooth_open_" + i, rabbit.tooth2).sprite = rabbit.dirtytoothes [i + 3];
			}
			rabbit.tooth2.SetActive (false);
			// Each of these sprite renderers shows the sprite of its own name.
			foreach (string s in new string[] { "before_1", "before_2", "toptooth_0", "toptooth_1" }) {
				Add<SpriteRenderer> (s, r).sprite = Art (s);
			}
			// Water1 is a button bound to the rabbit's continueStep2, and the initStartBrush
			// button lives on FirstInterface.
			Button ("Water1", r, rabbit, "continueStep2");
			Obj ("Water2", r);
			Button ("initStartBrush", GameObject.Find ("FirstInterface"), rabbit, "initStartBrush");
			Add<GUIText> ("Time").gameObject.AddComponent<TimeHandler> ().enabled = false;
			Add<IndexAndroidHandler_Orgin> ("AndroidHolder");
			Add<OldMainUtil> ("OldMainUtil");
		}
	}
}

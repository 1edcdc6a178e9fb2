// IndexScene: greeting, head and background, the settings dialog, the start button with its
// Bluetooth check and prompt, and the way to the other scenes.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void IndexScene ()
		{
			MainCamera ().gameObject.AddComponent<MouseHandler> ();
			// The audio holder gets an IndexAudioController whose music is a music_bluetooth
			// AudioSource child, the same as in OldScene.
			GameObject holder = Audio ().gameObject;
			holder.AddComponent<IndexAudioController> ().music = Add<AudioSource> ("music_bluetooth", holder);
			GameObject ui = Obj ("UI Root");
			IndexMainUtil im = Add<IndexMainUtil> ("IndexMainUtil", ui);
			InterfaceController ic = Add<InterfaceController> ("InterfaceController", ui);
			Widget ("IndexBg", ui, "bg_1").gameObject.AddComponent<SetBgSize> ();
			// FirstInterface is itself the object with the disabled TweenPosition, and
			// SetFirstInterfaceTweenPosition sits beside it.
			TweenPosition tp = Add<TweenPosition> ("FirstInterface", ui);
			tp.enabled = false;
			GameObject first = tp.gameObject;
			first.AddComponent<SetFirstInterfaceTweenPosition> ();
			Label ("UserName", first);
			Widget ("UserHead", first, "boy_head").gameObject.AddComponent<SetSpriteScale> ();
			GameObject config = Button ("BtnConfig", first, im, "showConfig").gameObject;
			config.AddComponent<RightTopPosition> ();
			Label ("Label", config, "设置");
			GameObject android = Obj ("AndroidHolder");
			// On iPhone, checkBluetooth calls CheckBluetooth on an IndexIOSHandler added to
			// AndroidHolder. Elsewhere, AndroidHolder gets IndexAndroidHandler and the button
			// calls IndexMainUtil's checkBluetooth instead.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Button ("checkBluetooth", first, android.AddComponent<IndexIOSHandler> (), "CheckBluetooth");
			} else {
				android.AddComponent<IndexAndroidHandler> ();
				Button ("checkBluetooth", first, im, "checkBluetooth");
			}
			Button ("showBluetoothConfirm", first, im, "showBluetoothConfirm");
			// Each of these six buttons is named after the InterfaceController method it is given.
			foreach (string m in new string[] { "showCalendar", "hideFirstAndShowBook", "hideFirstAndShowBox", "loadUser", "loadChooseUser", "quitApp" }) {
				Button (m, first, ic, m);
			}
			TweenPosition cp = Panel ("ConfigInterface", ui);
			cp.gameObject.AddComponent<SetInterfacePosition> ();
			GameObject c = cp.gameObject;
			// Toggle gets 3 for the tabs, 1 for the three mode checks, 0 for sound and 2 for the
			// difficulty checks. The first of each set starts true, and only the mode checks pass
			// changeMode.
			Toggle ("Tab 1", c, 3, true);
			Toggle ("Tab 2", c, 3, false);
			Toggle ("CheckQiMen", c, 1, true, im, "changeMode");
			Toggle ("CheckShiZhan", c, 1, false, im, "changeMode");
			Toggle ("CheckXunLian", c, 1, false, im, "changeMode");
			Label ("infoLabel", c);
			Toggle ("CheckSound", c, 0, true);
			Toggle ("CheckSimple", c, 2, true);
			Toggle ("CheckMiddle", c, 2, false);
			Toggle ("CheckHard", c, 2, false);
			Label ("timeLabel", c);
			Button ("plusBtn", c, im, "plusTime");
			Button ("minusBtn", c, im, "minutTime");
			Button ("confirmChange", c, im, "confirmChange");
			Button ("hideConfig", c, im, "hideConfig");
			// The Bluetooth prompt holds only the hideBluetoothConfirm button; the
			// showBluetoothConfirm button sits on FirstInterface.
			TweenPosition bp = Panel ("OpenBluetoothInterface", ui);
			bp.gameObject.AddComponent<SetInterfacePosition> ();
			Button ("hideBluetoothConfirm", bp.gameObject, im, "hideBluetoothConfirm");
		}
	}
}

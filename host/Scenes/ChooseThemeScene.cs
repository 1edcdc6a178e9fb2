// ChooseThemeScene: five theme buttons; the choice is saved for the current user.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void ChooseThemeScene ()
		{
			MainCamera ();
			GameObject ui = Obj ("UI Root");
			InterfaceController ic = Add<InterfaceController> ("InterfaceController", ui);
			for (int i = 1; i <= 5; i++) {
				Button ("setTheme" + i, ui, ic, "setTheme" + i);
			}
		}
	}
}

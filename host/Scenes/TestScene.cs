// TestScene: the debug screens (saved lines, info slots, the handler test label, screen info, pause).
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void TestScene ()
		{
			MainCamera ();
			GameObject ui = Obj ("UI Root");
			ui.AddComponent<TestShow> ();
			ui.AddComponent<TestSave> ();
			InterfaceController ic = Add<InterfaceController> ("InterfaceController", ui);
			Label ("Label", Button ("BtnTest", ui, ic, "test").gameObject, "Test");
			Add<TestHandler> ("AndroidHolder");
			Add<GUIText> ("InfoShow").gameObject.AddComponent<InfoShow> ();
			Add<Pauser> ("Pauser");
		}
	}
}

// CreateUserScene: a name typed into NameInput (send NameInput Insert Ann), boy or girl, and createUser.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void CreateUserScene ()
		{
			MainCamera ();
			GameObject ui = Obj ("UI Root");
			CreateUserMainUtil cu = Add<CreateUserMainUtil> ("CreateUserMainUtil", ui);
			UIInput input = Widget ("NameInput", ui, "input").gameObject.AddComponent<UIInput> ();
			input.label = Label ("NameLabel", input.gameObject);
			Button ("setBoy", ui, cu, "setBoy");
			Button ("setGirl", ui, cu, "setGirl");
			Button ("createUser", ui, cu, "createUser");
		}
	}
}

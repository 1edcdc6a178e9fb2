// UserScene: the users six a page, paging, the delete confirm dialog; no user opens CreateUserScene.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void UserScene ()
		{
			MainCamera ();
			Audio ();
			Add<UserMainUtil> ("UserMainUtil");
			GameObject ui = Obj ("UI Root");
			UserManager um = Add<UserManager> ("UserManager", ui);
			Obj ("usercontainer", ui);
			Button ("Right", ui, um, "nextPage");
			Button ("Left", ui, um, "prevPage");
			Button ("showCreateInput", Obj ("ButtonContainer", ui), um, "showCreateInput");
			// The delete confirm panel holds the deleteUser and hideConfirm buttons, both bound to
			// UserManager.
			GameObject confirm = Panel ("ConfirmDeleteInterface", ui).gameObject;
			Button ("deleteUser", confirm, um, "deleteUser");
			Button ("hideConfirm", confirm, um, "hideConfirm");
			UserItem ("UserBoy", "boy");
			UserItem ("UserGirl", "girl");
		}

		/// <summary>
		/// Builds one user template. uhead is set to head, the Head widget shows head plus _head
		/// (boy gives boy_head), and Delete carries DeleteUser and the delete sprite. The prefab is
		/// registered in Resources under the template's name, UserBoy or UserGirl.
		/// </summary>
		static void UserItem (string name, string head)
		{
			User u = Add<User> (name);
			u.uhead = head;
			Widget ("Head", u.gameObject, head + "_head");
			Add<DeleteUser> ("Delete", u.gameObject).gameObject.AddComponent<UISprite> ().spriteName = "delete";
			Label ("Name", u.gameObject);
			Resources.Add (name, Prefab (u.gameObject));
		}
	}
}

/*
 * On click, copies its user fields into a new User set as Global.userToDelete, then asks
 * UserManager to show the confirm dialog.
 */
using UnityEngine;

public class DeleteUser : MonoBehaviour
{
	public string uid, uname, utheme;

	void OnClick ()
	{
		User user = new User ();
		user.uid = uid;
		user.uname = uname;
		user.utheme = utheme;
		Global.userToDelete = user;
		GameObject.Find ("UserManager").GetComponent<UserManager> ().showConfirm ();
	}
}

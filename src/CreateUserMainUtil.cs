using UnityEngine;

/// <summary>
/// CreateUserScene's script: the name typed into NameInput and the head chosen make a new user,
/// who becomes current and picks a theme next.
/// </summary>
public class CreateUserMainUtil : MonoBehaviour
{
	string head = "boy";

	public void setBoy ()
	{
		head = "boy";
	}

	public void setGirl ()
	{
		head = "girl";
	}

	public void createUser ()
	{
		string uname = GameObject.Find ("NameInput").GetComponent<UIInput> ().value;
		// The user list parts its entries with ':', ';', '=' and '>', so a name keeps none of them.
		foreach (char c in ":;=>") {
			uname = uname.Replace (c.ToString (), string.Empty);
		}
		if (string.IsNullOrEmpty (uname)) {
			return;
		}
		// The new uid is one above the highest numeric uid in the list.
		UserMainUtil.ReadSetting ();
		int id = 0, n;
		foreach (User u in UserMainUtil.users) {
			if (int.TryParse (u.uid, out n) && n > id) {
				id = n;
			}
		}
		User user = new User ();
		user.uid = (id + 1) + string.Empty;
		user.uname = uname;
		user.uhead = head;
		UserMainUtil.SaveSetting (user);
		Global.uid = user.uid;
		Global.uname = uname;
		Global.uhead = head;
		Global.utheme = "1";
		Application.LoadLevel ("ChooseThemeScene");
	}
}

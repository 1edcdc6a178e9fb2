using UnityEngine;

/// <summary>
/// A user item; a click makes this user current and opens the index.
/// </summary>
public class User : MonoBehaviour
{
	public string uid, uname, uhead, utheme;

	void OnClick ()
	{
		Global.uid = uid;
		Global.uname = uname;
		Global.uhead = uhead;
		// A user saved before choosing a theme has none; CannonController parses it.
		Global.utheme = string.IsNullOrEmpty (utheme) ? "1" : utheme;
		Application.LoadLevel ("IndexScene");
	}
}

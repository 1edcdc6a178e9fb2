using UnityEngine;

public class BackgroundController : MonoBehaviour
{
	// One background a theme, "1" to "5".
	public Sprite[] backgrounds;

	public void changeBg ()
	{
		GetComponent<SpriteRenderer> ().sprite = backgrounds [int.Parse (Global.utheme) - 1];
	}
}

using UnityEngine;

public class BookClickHandler : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance.
	/// </summary>
	public static float cv = 2;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnClick()
	{
	}

	void TweenedSomeValue ()
	{
		print("test");
	}

}

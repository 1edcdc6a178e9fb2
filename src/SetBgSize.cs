using UnityEngine;

public class SetBgSize : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		// Overshoots the screen by 30 pixels in each dimension.
		this.GetComponent<UISprite>().width=Screen.width+30;
		this.GetComponent<UISprite>().height=Screen.height+30;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

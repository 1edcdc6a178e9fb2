using UnityEngine;

public class InfoShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the screen size until the primary button is first held. After that it shows the
		// pointer position.
		transform.GetComponent<GUIText>().text = Screen.width + "-" + Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton(0)) {			
			transform.GetComponent<GUIText>().text = Input.mousePosition + string.Empty;
		}
	}
}

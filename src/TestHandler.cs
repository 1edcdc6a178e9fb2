using UnityEngine;

/// <summary>
/// Shows on the BtnTest label which of these handlers was called last.
/// </summary>
public class TestHandler : MonoBehaviour {

	private UILabel ulabel;

	// Use this for initialization
	void Start () {
		ulabel = GameObject.Find("BtnTest/Label").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showBlueToothLogo() {
		ulabel.text = "Show";
	}

	public void hideBlueToothLogo() {
		ulabel.text = "Hide";
	}

	public void fire() {
		ulabel.text = "Fire";
	}
}

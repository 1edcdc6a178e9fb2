using UnityEngine;

public class LockClick : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnClick() {
		
		// Clicking a locked book only plays sound 0; it does not open anything.
		AudioController.PlaySingle(0);
		
	}
}

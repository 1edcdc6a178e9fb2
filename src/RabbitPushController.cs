using UnityEngine;

public class RabbitPushController : MonoBehaviour {

	public GameObject toothpaste;
	public Sprite fullpaste;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showPaste(){
		toothpaste.SetActive (true);
	}

	public void changePaste(){
		toothpaste.GetComponent<UnityEngine.UI.Image>().sprite = fullpaste;
	}
	/// <summary>
	/// Hides NewPush; GameObject.Find only finds active objects, so it must be active here.
	/// </summary>
	public void startGame(){
		GameObject push = GameObject.Find ("NewPush");
		push.SetActive (false);
	}
}

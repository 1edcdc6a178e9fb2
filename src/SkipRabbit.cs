using UnityEngine;

public class SkipRabbit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//跳过兔子
	void OnMouseUp(){
		// OnMouseUp needs a collider on this object. A click skips straight to IndexScene.
		Application.LoadLevel("IndexScene");
	}
}

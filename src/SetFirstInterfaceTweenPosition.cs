using UnityEngine;

public class SetFirstInterfaceTweenPosition : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Tween ends at Screen.height + 30 on the local y axis.
		this.GetComponent<TweenPosition>().to=new Vector3(0,Screen.height+30,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

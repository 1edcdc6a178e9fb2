using UnityEngine;

public class SetInterfacePosition : MonoBehaviour {


	// Use this for initialization
	void Start () {
		transform.localPosition=new Vector3(0,Screen.height+30,0);
		// The tween starts from this same point, so playing it causes no jump.
		this.GetComponent<TweenPosition>().from=transform.localPosition;

	}
	
	// Update is called once per frame
	void Update () {

	}
}

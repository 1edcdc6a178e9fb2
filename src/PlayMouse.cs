using UnityEngine;

public class PlayMouse : MonoBehaviour
{
	public GameObject rabbit_water_2;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	//得到嘴上的水
	public void showWater2(){
		rabbit_water_2.SetActive(true);
		// Hides the parent, taking this object and its siblings with it.
		transform.parent.gameObject.SetActive(false);
	}
}

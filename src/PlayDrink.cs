using UnityEngine;

public class PlayDrink : MonoBehaviour
{
	public GameObject rabbit_water_1;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	//得到杯子里的水
	public void showWater1(){
		// The next frame is shown before this one is hidden, so no frame is left blank.
		rabbit_water_1.SetActive(true);
		gameObject.SetActive(false);
	}
}

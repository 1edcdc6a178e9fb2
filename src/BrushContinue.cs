using UnityEngine;

public class BrushContinue : MonoBehaviour
{
	public GameObject RabbitBrush;
	public GameObject RabbitStep3;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	//切换刷脸动画到兔子弯身
	public void step2(){
		// Find only sees active objects, so rabbit_water_2 must still be active here or this
		// throws.
		GameObject.Find("rabbit_water_2").SetActive(false);
		RabbitStep3.SetActive(true);
		// Uses scaled time, so step3 is delayed while the game is paused.
		Invoke("step3",1.5f);
	}

	public void step3(){
		AudioController.Play(11);
		RabbitBrushController c = RabbitBrush.GetComponent<RabbitBrushController>();
		c.continueStep2();
	}

}

/*
 * Ends the getting-up animation: plays sound 4 and swaps env_bg to cut3Bg. It then destroys the
 * rabbit, both bed pieces and this object, and starts env_bg's scale and position tweens.
 */
using UnityEngine;

public class PlayUp : MonoBehaviour
{
	public Sprite cut3Bg;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	//动画结束
	public void finishUp ()
	{
		AudioController.Play(4);
		//换背景
		GameObject envbg = GameObject.Find ("env_bg");
		SpriteRenderer spriteRenderer = envbg.GetComponent<SpriteRenderer> ();
		spriteRenderer.sprite = cut3Bg;
		//销毁
		GameObject man = GameObject.Find("rabbit_up");
		Destroy (man);
		
		GameObject bed_1 = GameObject.Find("bed_1");
		Destroy (bed_1);
		
		GameObject bed_0 = GameObject.Find("bed_0");
		Destroy (bed_0);

		// Destroy takes effect after the current frame, so the tween calls below still run.
		Destroy (gameObject);

		TweenScale ts1 =  envbg.GetComponent<TweenScale>();
		TweenPosition tp1 = envbg.GetComponent<TweenPosition>();
		ts1.Play();
		tp1.Play();
	}
}

using UnityEngine;

public class PlaySit : MonoBehaviour
{
	//兔子蹬被子的图片
	public GameObject rabbit_up;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	//动画结束
	public void finishSit ()
	{
		// Destroy is deferred to the end of the frame, so rabbit_up is still activated and sound 4
		// still plays after this object is destroyed.
		Animator animator = gameObject.GetComponent<Animator> ();
		animator.speed = 0;

		//销毁
		Destroy (gameObject);
		GameObject man = GameObject.Find("rabbit_sit");
		Destroy (man);


		rabbit_up.SetActive(true);
		playSound ();
	}
	public void playSound(){
		AudioController.Play(4);
	}
}

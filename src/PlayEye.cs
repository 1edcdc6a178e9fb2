using UnityEngine;

public class PlayEye : MonoBehaviour
{
	//兔子蹬被子的图片
	public GameObject rabbit_sit;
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
	public void finishEye ()
	{
		Animator animator = gameObject.GetComponent<Animator> ();
		animator.speed = 0;

		//销毁
		Destroy (gameObject);
		// Destroy takes effect at the end of the frame, so the lines after it still run. The eye
		// body goes too, then sound 3 plays and rabbit_up is shown.
		GameObject man = GameObject.Find("rabbit_eye_body");
		Destroy (man);
		AudioController.Play(3);

		rabbit_up.SetActive(true);
	}
}

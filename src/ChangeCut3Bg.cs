using UnityEngine;

public class ChangeCut3Bg : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// Freezes this animator, then GameScene replaces the current scene.
	/// </summary>
	public void changeBg(){
		Animator animator = gameObject.GetComponent<Animator> ();
		animator.speed = 0;
		
		Application.LoadLevel("GameScene");
	}
}

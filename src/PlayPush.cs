using UnityEngine;

public class PlayPush : MonoBehaviour
{
	public Sprite cut4Bg;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// env_bg must exist and be active, since Find skips inactive objects.
	/// </summary>
	public void push(){
		//换背景
		GameObject envbg = GameObject.Find ("env_bg");
		SpriteRenderer spriteRenderer = envbg.GetComponent<SpriteRenderer> ();
		spriteRenderer.sprite = cut4Bg;
	}
}

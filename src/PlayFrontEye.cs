/*
 * Runs a two-stage cut. The object starts hidden and frozen; finishUp reveals rabbit_eye and
 * waits. changeBg then swaps the env_bg sprite, shows and animates this object, waits again and
 * loads IndexScene.
 */
using UnityEngine;
using System.Collections;

public class PlayFrontEye : MonoBehaviour
{
	public GameObject rabbit_eye;

	public Sprite cut3_1Bg;
	//推被子
	public GameObject rabbit_push;

	public Sprite cut4Bg;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		// The object stays hidden, with zero scale and a stopped animator, until changeBg restores
		// speed 1 and scale one.
		Animator animator = gameObject.GetComponent<Animator> ();
		animator.speed = 0;
		gameObject.transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	//动画结束
	public void finishUp ()
	{
		Time.timeScale = 1;
		rabbit_eye.SetActive(true);

		
		Hashtable iTweenTable = new Hashtable ();
		// Tweening x to its own current value moves nothing, so the tween acts as a 3-second timer
		// whose oncomplete message calls changeBg.
		iTweenTable.Add ("x", gameObject.transform.localPosition.x);
		iTweenTable.Add ("time", 3);
		iTweenTable.Add ("oncomplete", "changeBg");

		iTween.MoveTo (gameObject, iTweenTable);

		print ("-----" + Time.timeScale);
	}
	public void changeBg(){
		//换背景
		GameObject envbg = GameObject.Find ("env_bg");
		SpriteRenderer spriteRenderer = envbg.GetComponent<SpriteRenderer> ();
		spriteRenderer.sprite = cut3_1Bg;
		envbg.transform.localScale = new Vector3 (1.4f, 1.3f, 1.3f);
		envbg.transform.localPosition = Vector3.zero;
		
		Animator animator = gameObject.GetComponent<Animator> ();
		animator.speed = 1;
		gameObject.transform.localScale = Vector3.one;

		Hashtable iTweenTable = new Hashtable ();
		// Also a stationary tween, here a 4-second timer before startCut4.
		iTweenTable.Add ("x", gameObject.transform.localPosition.x);
		iTweenTable.Add ("time", 4);
		iTweenTable.Add ("oncomplete", "startCut4");
		iTween.MoveTo (gameObject, iTweenTable);
	}
	public void startCut4(){
		Application.LoadLevel("IndexScene");
	}

}

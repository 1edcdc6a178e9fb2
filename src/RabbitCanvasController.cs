/*
 * Keeps eased viewport-style values like the camera controller and, once TweenCamera is called,
 * reveals the push object after one second.
 */
using UnityEngine;
using System.Collections;

public class RabbitCanvasController : MonoBehaviour {
	public GameObject push;
	float cameraY = 0.0f;
	float targetY = 0.0f;
	float cameraW = 1.0f;
	float cameraH = 1.0f;
	float targetW = 1.0f;
	float targetH = 1.0f;
	
	
	// Use this for initialization
	void Start () {
		Invoke ("playYagaoSound", 0.5f);
	}
	private void playYagaoSound(){
		AudioController.Play (5);
	}
	// Update is called once per frame
	void Update () {
		// Eases toward the targets that TweenCamera and initCanvas set.
		cameraW = iTween.FloatUpdate (cameraW, targetW, 2);
		cameraH = iTween.FloatUpdate (cameraH, targetH, 2);
		cameraY = iTween.FloatUpdate (cameraY, targetY, 2);
		
		
	}
	/// <summary>
	/// The scale tween to the current scale is only a 1 s timer before startPush.
	/// </summary>
	public void TweenCamera(){
		targetW = 0.3f;
		targetH = 0.4f;
		targetY = 0.3f;
		Hashtable ht = new Hashtable ();
		ht.Add("scale",transform.localScale);
		ht.Add("time",1);
		ht.Add("oncomplete","startPush");
		iTween.ScaleTo(gameObject,ht);
	}
	private void startPush(){
		push.SetActive (true);
	}
	public void initCanvas(){
		cameraW = 1.0f;
		cameraH = 1.0f;
		cameraY = 0.0f;
		targetW = 1.0f;
		targetH = 1.0f;
		targetY = 0.0f;
	}
}

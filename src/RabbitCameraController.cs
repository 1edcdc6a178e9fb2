/*
 * Shrinks the rabbit camera's viewport from full screen to a small inset and zooms its
 * orthographic size as soon as the scene starts; initCamera snaps it back.
 */
using UnityEngine;

public class RabbitCameraController : MonoBehaviour {
	TweenOrthoSize tweenOrthoSize;
	public Camera rabbitCamera;
	float cameraY = 0.0f;
	float targetY = 0.0f;
	float cameraW = 1.0f;
	float cameraH = 1.0f;
	float targetW = 1.0f;
	float targetH = 1.0f;
	
	// Use this for initialization
	void Start () {
		tweenOrthoSize = gameObject.GetComponent<TweenOrthoSize> ();
		AudioController.Play (6);
		TweenCamera ();
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame eases the current values toward their targets with iTween.FloatUpdate and
		// applies them as the viewport rect, always anchored at x 0.
		cameraW = iTween.FloatUpdate (cameraW, targetW, 2);
		cameraH = iTween.FloatUpdate (cameraH, targetH, 2);
		cameraY = iTween.FloatUpdate (cameraY, targetY, 2);
		rabbitCamera.rect = (new Rect(0, cameraY, cameraW, cameraH));
	}
	
	public void TweenCamera(){
		targetW = 0.3f;
		targetH = 0.4f;
		targetY = 0.3f;
		tweenOrthoSize.Play (true);
	}
	
	/// <summary>
	/// Sets current and target values together so the viewport jumps to full screen with no easing.
	/// </summary>
	public void initCamera(){
		cameraW = 1.0f;
		cameraH = 1.0f;
		cameraY = 0.0f;
		targetW = 1.0f;
		targetH = 1.0f;
		targetY = 0.0f;
		rabbitCamera.orthographicSize = 8;
		rabbitCamera.rect = (new Rect(0, cameraY, cameraW, cameraH));
	}
}

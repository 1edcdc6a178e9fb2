/*
 * Caches Camera.main into mainCamera at Start and does nothing each frame.
 */
using UnityEngine;

public class MouseHandler : MonoBehaviour {

	public Camera mainCamera;

	void Start(){
		mainCamera = Camera.main;
	}
	
	void Update(){
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys whatever enters its trigger and leaves a splash.
/// </summary>
public class Remover : MonoBehaviour
{ 
	public GameObject splash;
	void OnTriggerEnter2D(Collider2D col) {

		
		// If the collided object has the tag "Player" then end the round
		if (col.gameObject.tag == "Player") 
		{ 
			// stop the camera tracking the player
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<FollowPlayer>().enabled = false;
			
			if (GameObject.FindGameObjectWithTag("HealthBar").activeSelf == true) {
				GameObject.FindGameObjectWithTag("HealthBar").SetActive(false);
			}
			
			// Instantiate a splash upon death
			Instantiate(splash, col.transform.position ,transform.rotation);
			
			// Destroy the player
			Destroy(col.gameObject);
			
			// Invoke the coroutine to reload the scene
			StartCoroutine("ReloadGame");
		} else {

			// Instantiate a splash upon death
			Instantiate(splash, col.transform.position ,transform.rotation);

			// Destroy the object
			Destroy(col.gameObject);
		}
	}


	/// <summary>
	/// Runs on this object because the player is already destroyed; after 2 s it reloads the
	/// current level.
	/// </summary>
	IEnumerator ReloadGame() {
		// Pause before reloading
		yield return new WaitForSeconds(2);
		
		// reload loaded level
		Application.LoadLevel(Application.loadedLevel);
	}
}

/*
 * Flips a pause flag on each release of P and sets timeScale to 0 or 1 every frame.
 */
using UnityEngine;

public class Pauser : MonoBehaviour
{
		private bool paused;
	
		void Update ()
		{
				if (Input.GetKeyUp (KeyCode.P)) {
						paused = !paused;
				}
				if (paused) {
						Time.timeScale = 0f;
				} else {
						Time.timeScale = 1f;
				}
		}
}

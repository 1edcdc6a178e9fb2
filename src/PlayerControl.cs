/*
 * Taunt, run as a coroutine, waits half a second, then plays a random taunt clip at the object's
 * position.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
	public bool facingRight = true;
	public AudioClip[] taunts;

	public IEnumerator Taunt ()
	{
		yield return new WaitForSeconds (0.5f);
		AudioSource.PlayClipAtPoint (taunts [Random.Range (0, taunts.Length)], transform.position);
	}
}

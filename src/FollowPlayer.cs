/*
 * Keeps this object at the Player-tagged object's position plus offset, finding the player once in
 * Awake.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	public Vector3 offset;

	private Transform player;

	private void Awake()
	{
		this.player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	private void Update()
	{
		this.transform.position = this.player.position + this.offset;
	}
}

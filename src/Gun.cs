/*
 * On each Fire1 press, triggers the root Animator's Shoot trigger and plays this object's
 * AudioSource. It also spawns a rocket that moves along x at speed, in the direction the root's
 * PlayerControl faces.
 */
using System;
using UnityEngine;

public class Gun : MonoBehaviour
{
	public Rigidbody2D rocket;

	public float speed = 20f;

	private PlayerControl playerCtrl;

	private Animator anim;

	private void Awake()
	{
		this.anim = this.transform.root.gameObject.GetComponent<Animator>();
		this.playerCtrl = this.transform.root.GetComponent<PlayerControl>();
	}

	private void Update()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			this.anim.SetTrigger("Shoot");
			this.GetComponent<AudioSource>().Play();
			if (this.playerCtrl.facingRight)
			{
				Rigidbody2D rocketInstance = UnityEngine.Object.Instantiate(this.rocket, this.transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f))) as Rigidbody2D;
				rocketInstance.velocity = new Vector2(this.speed, 0f);
			}
			else
			{
				// A 180-degree turn about z makes the rocket face left, matching its negative
				// velocity.
				Rigidbody2D rocketInstance = UnityEngine.Object.Instantiate(this.rocket, this.transform.position, Quaternion.Euler(new Vector3(0f, 0f, 180f))) as Rigidbody2D;
				rocketInstance.velocity = new Vector2(-this.speed, 0f);
			}
		}
	}
}

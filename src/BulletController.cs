/*
 * Tweens a bullet linearly to x = bugBeginX + 2 over 5 s. It destroys the bullet as soon as its
 * local x passes bugBeginX, or when the tween completes.
 */
using System;
using UnityEngine;

public class BulletController : MonoBehaviour
{
	public float angle;

	private void Start()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash(new object[]
		{
			"x",
			GameMainUtil.bugBeginX + 2f,
			"time",
			5f,
			"oncomplete",
			"moveEnd",
			"easetype",
			"linear"
		}));
	}

	private void Update()
	{
		if (this.transform.localPosition.x > GameMainUtil.bugBeginX)
		{
			iTween.Pause(this.transform.gameObject);
			UnityEngine.Object.Destroy(this.transform.gameObject);
		}
	}

	private void moveEnd()
	{
		iTween.Pause(this.transform.gameObject);
		UnityEngine.Object.Destroy(this.transform.gameObject);
	}
}

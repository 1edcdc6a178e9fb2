/*
 * While GameState is Playing, a held mouse button fires one bullet and then waits about 0.5 s
 * before the next. Once no shot has been fired for over 1 s, the cannon calls
 * RabbitBrushController.notBrush. The public fire method also serves other callers. It aims at the
 * row of the germ with the smallest local x, and uses the middle of the road area if no germ
 * qualifies.
 */
using System;
using UnityEngine;

public class CannonController : MonoBehaviour
{
	private float centerX;

	private float centerY;

	private float cannonAngle;

	private TimeHandler timeHandler;

	private RabbitBrushController rbc;

	public GameObject[] bulletPrefabs;

	public GameObject bulletRoot;

	private float timecontrol;

	public static float nofireTime = 0;

	private void Start()
	{
		this.centerX = Screen.width / 2;
		this.centerY = Screen.height / 2;
		this.timeHandler = GameObject.Find("HUD/Time").GetComponent<TimeHandler>();
		this.bulletRoot = GameObject.Find("Bullets");
		this.rbc = GameObject.Find("RabbitContainer").GetComponent<RabbitBrushController>();
	}

	private void Update()
	{
		// A timecontrol of 0 means ready. A shot makes it non-zero, and it keeps growing until it
		// passes 0.5, then resets to 0.
		if (this.timecontrol == 0f)
		{
			if (GameMainUtil.GameState == GameState.Playing && Input.GetMouseButton(0))
			{
				this.timecontrol += Time.deltaTime;
				float x = Input.mousePosition.x;
				float y = Input.mousePosition.y;
				this.cannonAngle = Mathf.Rad2Deg * Mathf.Atan((y - this.centerY) / (x - this.centerX));
				this.fire(0f);
			}
		}
		else
		{
			this.timecontrol += Time.deltaTime;
			if (this.timecontrol > 0.5)
			{
				this.timecontrol = 0f;
			}
		}
		if (GameMainUtil.GameState == GameState.Playing)
		{
			// nofireTime is shared and reset by fire, so after 1 s without a shot notBrush runs on
			// every Playing frame.
			CannonController.nofireTime += Time.deltaTime;
			if (CannonController.nofireTime > 1f)
			{
				this.rbc.notBrush();
			}
		}
	}

	public void fire(float fireAngle)
	{
		CannonController.nofireTime = 0f;
		GameObject bugs = GameObject.Find("Bugs");
		float nearestX = 100f;
		Transform nearest = null;
		foreach (Transform bug in bugs.transform)
		{
			// Only germs with local x below 100 can be chosen.
			if (bug.localPosition.x < nearestX)
			{
				nearestX = bug.localPosition.x;
				nearest = bug;
			}
		}
		float targetY = (GameMainUtil.roadTop + GameMainUtil.roadBottom) / 2f;
		if (nearest != null)
		{
			targetY = nearest.localPosition.y;
		}
		// Theme "1" uses bullet prefab 0, and so on; a non-numeric utheme makes int.Parse throw.
		int bulletIndex = int.Parse(Global.utheme) - 1;
		GameObject bullet = UnityEngine.Object.Instantiate(this.bulletPrefabs[bulletIndex], new Vector3(-GameMainUtil.bugBeginX + 0.5f, targetY, 0f), Quaternion.identity) as GameObject;
		bullet.transform.parent = this.bulletRoot.transform;
		GameMainUtil.audioController.playFire();
	}
}

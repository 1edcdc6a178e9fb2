using System;
using UnityEngine;

/// <summary>
/// Fires one bullet per press, with a cooldown. It reports not-brushing after a second without any
/// shot.
/// </summary>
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
		this.centerX = (float)(Screen.width / 2);
		this.centerY = (float)(Screen.height / 2);
		this.timeHandler = GameObject.Find("HUD/Time").GetComponent<TimeHandler>();
		this.bulletRoot = GameObject.Find("Bullets");
		this.rbc = GameObject.Find("RabbitContainer").GetComponent<RabbitBrushController>();
	}

	private void Update()
	{
		// timecontrol is a cooldown. At zero a press fires and starts it, and it returns to zero
		// after more than 0.5 s, so holding fires about twice a second.
		bool flag = this.timecontrol == 0f;
		if (flag)
		{
			bool flag2 = GameMainUtil.GameState == 1 && Input.GetMouseButton(0);
			if (flag2)
			{
				this.timecontrol += Time.deltaTime;
				float x = Input.mousePosition.x;
				float y = Input.mousePosition.y;
				this.cannonAngle = 57.29578f * Mathf.Atan((y - this.centerY) / (x - this.centerX));
				this.fire(0f);
			}
		}
		else
		{
			this.timecontrol += Time.deltaTime;
			bool flag3 = this.timecontrol > 0.5;
			if (flag3)
			{
				this.timecontrol = 0f;
			}
		}
		bool flag4 = GameMainUtil.GameState == 1;
		if (flag4)
		{
			// After more than 1 s without a shot, notBrush is called every frame until fire runs
			// again. nofireTime is static, so shots fired from IOSHandler also reset it.
			CannonController.nofireTime += Time.deltaTime;
			bool flag5 = CannonController.nofireTime > 1f;
			if (flag5)
			{
				this.rbc.notBrush();
			}
		}
	}

	public void fire(float fireAngle)
	{
		CannonController.nofireTime = 0f;
		GameObject gameObject = GameObject.Find("Bugs");
		// Aims at the lane of the germ with the smallest x below 100, the one closest to the
		// cannon. With no germs it aims at the middle of the road.
		float num = 100f;
		Transform transform = null;
		int num2 = 1;
		foreach (Transform transform2 in gameObject.transform)
		{
			num2++;
			Vector3 localPosition = transform2.localPosition;
			bool flag = localPosition.x < num;
			if (flag)
			{
				Vector3 localPosition2 = transform2.localPosition;
				num = localPosition2.x;
				transform = transform2;
			}
		}
		float num3 = (GameMainUtil.roadTop + GameMainUtil.roadBottom) / 2f;
		bool flag2 = transform != null;
		if (flag2)
		{
			num3 = transform.localPosition.y;
		}
		// utheme "1" to "5" picks bulletPrefabs 0 to 4. int.Parse throws on a non-numeric theme.
		int num4 = int.Parse(Global.utheme) - 1;
		GameObject gameObject2 = UnityEngine.Object.Instantiate(this.bulletPrefabs[num4], new Vector3(-GameMainUtil.bugBeginX + 0.5f, num3, 0f), Quaternion.identity) as GameObject;
		gameObject2.transform.parent = this.bulletRoot.transform;
		BulletController component = gameObject2.GetComponent<BulletController>();
		GameMainUtil.audioController.playFire();
	}
}

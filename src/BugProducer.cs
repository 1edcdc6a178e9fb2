using System;
using UnityEngine;

/// <summary>
/// Spawns a wave of germs every 3 seconds at bugBeginX, each on a random lane.
/// </summary>
public class BugProducer : MonoBehaviour
{
	public GameObject[] bugPrefabs;

	public GameObject bugRoot;

	private TimeHandler timeHandler;

	public static int direction = 0;

	private void Start()
	{
		this.bugRoot = GameObject.Find("Bugs");
		// The first wave comes at once. Waves are skipped while GameState is 0.
		base.InvokeRepeating("createBug", 0f, 3f);
		this.timeHandler = GameObject.Find("HUD/Time").GetComponent<TimeHandler>();
	}

	private void Update()
	{
	}

	private void createBug()
	{
		bool flag = GameMainUtil.GameState == 0;
		if (!flag)
		{
			bool isHalf = this.timeHandler.isHalf;
			if (isHalf)
			{
				BugProducer.direction = 1;
			}
			else
			{
				BugProducer.direction = 0;
			}
			// The upper bound is exclusive: gameDifficult 4 gives 1 to 3 germs per wave.
			int num = UnityEngine.Random.Range(1, GameMainUtil.gameDifficult);
			for (int i = 0; i < num; i++)
			{
				// The lane is picked from five entries, so allRoads needs at least five.
				int num2 = UnityEngine.Random.Range(0, 5);
				int num3 = 0;
				// The theme picks a slice of bugPrefabs: "1" gives 0–3, "2" 4–8, "3" 9–11, "4"
				// 12–15, "5" 16 to the end. Any other value uses prefab 0.
				bool flag2 = Global.utheme == "1";
				if (flag2)
				{
					num3 = UnityEngine.Random.Range(0, 4);
				}
				else
				{
					bool flag3 = Global.utheme == "2";
					if (flag3)
					{
						num3 = UnityEngine.Random.Range(4, 9);
					}
					else
					{
						bool flag4 = Global.utheme == "3";
						if (flag4)
						{
							num3 = UnityEngine.Random.Range(9, 12);
						}
						else
						{
							bool flag5 = Global.utheme == "4";
							if (flag5)
							{
								num3 = UnityEngine.Random.Range(12, 16);
							}
							else
							{
								bool flag6 = Global.utheme == "5";
								if (flag6)
								{
									num3 = UnityEngine.Random.Range(16, this.bugPrefabs.Length);
								}
							}
						}
					}
				}
				GameObject gameObject = UnityEngine.Object.Instantiate(this.bugPrefabs[num3], new Vector3(GameMainUtil.bugBeginX, GameMainUtil.allRoads[num2], 0f), this.transform.rotation) as GameObject;
				gameObject.transform.parent = this.bugRoot.transform;
				// The position is set again after parenting, so the spawn coordinates apply in the
				// local space of Bugs.
				gameObject.transform.localPosition = new Vector3(GameMainUtil.bugBeginX, GameMainUtil.allRoads[num2], 0f);
			}
		}
	}
}

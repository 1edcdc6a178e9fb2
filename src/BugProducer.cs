/*
 * Every 3 s, while GameState is not 0, spawns a wave of germs under the Bugs object. Each germ
 * gets a random road y from GameMainUtil.allRoads and a prefab from the slice of bugPrefabs that
 * matches Global.utheme. It also sets the static direction from TimeHandler.isHalf.
 */
using System;
using UnityEngine;

public class BugProducer : MonoBehaviour
{
	public GameObject[] bugPrefabs;

	public GameObject bugRoot;

	private TimeHandler timeHandler;

	public static int direction = 0;

	private void Start()
	{
		this.bugRoot = GameObject.Find("Bugs");
		base.InvokeRepeating("createBug", 0f, 3f);
		this.timeHandler = GameObject.Find("HUD/Time").GetComponent<TimeHandler>();
	}

	private void Update()
	{
	}

	private void createBug()
	{
		if (GameMainUtil.GameState != 0)
		{
			if (this.timeHandler.isHalf)
			{
				BugProducer.direction = 1;
			}
			else
			{
				BugProducer.direction = 0;
			}
			// The upper bound is excluded, so a wave has 1 to gameDifficult - 1 germs; at
			// difficulty 3 that is 1 or 2.
			int count = UnityEngine.Random.Range(1, GameMainUtil.gameDifficult);
			for (int i = 0; i < count; i++)
			{
				// Road index 0 to 4, so allRoads needs at least five entries.
				int road = UnityEngine.Random.Range(0, 5);
				// Themes 1 to 5 use prefab slices 0-3, 4-8, 9-11, 12-15 and 16 to the end; any
				// other theme uses prefab 0.
				int prefabIndex = 0;
				if (Global.utheme == "1")
				{
					prefabIndex = UnityEngine.Random.Range(0, 4);
				}
				else if (Global.utheme == "2")
				{
					prefabIndex = UnityEngine.Random.Range(4, 9);
				}
				else if (Global.utheme == "3")
				{
					prefabIndex = UnityEngine.Random.Range(9, 12);
				}
				else if (Global.utheme == "4")
				{
					prefabIndex = UnityEngine.Random.Range(12, 16);
				}
				else if (Global.utheme == "5")
				{
					prefabIndex = UnityEngine.Random.Range(16, this.bugPrefabs.Length);
				}
				GameObject bug = UnityEngine.Object.Instantiate(this.bugPrefabs[prefabIndex], new Vector3(GameMainUtil.bugBeginX, GameMainUtil.allRoads[road], 0f), this.transform.rotation) as GameObject;
				bug.transform.parent = this.bugRoot.transform;
				// Parenting keeps the world position, so the local position is set again to place
				// the germ in Bugs' space.
				bug.transform.localPosition = new Vector3(GameMainUtil.bugBeginX, GameMainUtil.allRoads[road], 0f);
			}
		}
	}
}

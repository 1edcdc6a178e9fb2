/*
 * Drives one germ from its spawn x to the mirrored x, -bugBeginX, in a linear iTween that takes 20
 * s, or 30 s for a boss. It plays a random arrival sound when it starts. Update pauses or resumes
 * that tween to follow GameMainUtil.GameState. Touching a castle counts a failure and flags the
 * TimeHandler. Bullets lower its health and shrink its health bar, and at zero the germ is
 * destroyed, counted and given a death sound.
 */
using System;
using System.Collections;
using UnityEngine;

public class BugController : MonoBehaviour
{
	/// <summary>
	/// Health from 100 down: a regular germ loses 50 per bullet, so two hits kill it, and a boss
	/// loses 20, so five hits kill it.
	/// </summary>
	private float blood = 100f;

	private float time;

	private float angle1;

	private float angle2;

	public bool isBoss = false;

	public GameObject bloodObj;

	/// <summary>
	/// Full-health x scale of the health bar, taken in Start and scaled in proportion to blood on
	/// each non-fatal hit.
	/// </summary>
	private float bloodScaleX;

	public GameObject fireworksPrefab;

	/// <summary>
	/// Previous sound rolls, which the reroll loops avoid repeating; both start at -1, which no
	/// roll can equal.
	/// </summary>
	private int lastSound1 = -1;

	private int lastSound2 = -1;

	private void Start()
	{
		// If no child is named bug_blood, bloodObj keeps its Inspector value and bloodScaleX stays
		// 0.
		foreach (Transform child in this.transform)
		{
			if (child.name == "bug_blood")
			{
				this.bloodObj = child.gameObject;
				this.bloodScaleX = child.localScale.x;
				break;
			}
		}
		Hashtable hashtable = new Hashtable();
		// The target is the mirror of the spawn x, so a germ spawned at x = 8 travels to x = -8.
		hashtable.Add("x", -GameMainUtil.bugBeginX);
		this.time = 20f;
		if (this.isBoss)
		{
			this.time = 30f;
			// The integer Range excludes its upper bound, so roll is 1 to 3 and the boss intro
			// sound plays one time in three.
			int roll = UnityEngine.Random.Range(1, 4);
			if (roll == 2)
			{
				AudioController.Play(29);
			}
			// This tween sets y to the current y and so moves nothing; it only waits 5 s and then
			// calls playBossSound.
			Hashtable hashtable2 = new Hashtable();
			hashtable2.Add("y", this.gameObject.transform.localPosition.y);
			hashtable2.Add("time", 5f);
			hashtable2.Add("oncomplete", "playBossSound");
			iTween.MoveTo(this.transform.gameObject, hashtable2);
		}
		else
		{
			// sound is 0 to 17, but only 0 to 5 play a sound, so about one regular germ in three
			// speaks on arrival.
			int sound = UnityEngine.Random.Range(0, 18);
			while (sound == this.lastSound1)
			{
				sound = UnityEngine.Random.Range(0, 18);
			}
			if (sound == 0)
			{
				AudioController.Play(27);
			}
			else if (sound == 1)
			{
				AudioController.Play(28);
			}
			else if (sound == 2)
			{
				AudioController.Play(38);
			}
			else if (sound == 3)
			{
				AudioController.Play(42);
			}
			else if (sound == 4)
			{
				AudioController.Play(36);
			}
			else if (sound == 5)
			{
				AudioController.Play(37);
			}
			this.lastSound1 = sound;
		}
		// A fixed distance over a longer time makes the boss move at two thirds of a regular
		// germ's speed (20 / 30).
		hashtable.Add("time", this.time);
		hashtable.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(this.transform.gameObject, hashtable);
	}

	private void playBossSound()
	{
		AudioController.Play(41);
		// A second do-nothing y tween of 3 s chains to playBossSound2, so the two boss sounds come
		// at about 5 s and 8 s.
		Hashtable hashtable = new Hashtable();
		hashtable.Add("y", this.gameObject.transform.localPosition.y);
		hashtable.Add("time", 3f);
		hashtable.Add("oncomplete", "playBossSound2");
		iTween.MoveTo(this.transform.gameObject, hashtable);
	}

	private void playBossSound2()
	{
		AudioController.Play(40);
	}

	private void Update()
	{
		// Germs freeze whenever GameState is not Playing and carry on from where they were when
		// it returns to Playing.
		if (GameMainUtil.GameState != GameState.Playing)
		{
			iTween.Pause(this.gameObject);
		}
		else
		{
			iTween.Resume(this.gameObject);
		}
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		// Reaching either castle tag counts a failure, spawns fireworks, removes the germ and sets
		// the TimeHandler's fail flag.
		if (col.gameObject.tag == "castle" || col.gameObject.tag == "castle2")
		{
			TimeHandler timeHandler = GameObject.Find("Time").GetComponent<TimeHandler>();
			GameMainUtil.failTime++;
			UnityEngine.Object.Instantiate(this.fireworksPrefab, this.transform.localPosition, new Quaternion(0f, 0f, 0f, 0f));
			iTween.Pause(this.transform.gameObject);
			UnityEngine.Object.Destroy(this.transform.gameObject);
			timeHandler.fail = true;
		}
		else if (col.gameObject.tag == "bullet")
		{
			if (this.isBoss)
			{
				this.blood -= 20f;
			}
			else
			{
				this.blood -= 50f;
			}
			if (this.blood <= 0f)
			{
				UnityEngine.Object.Instantiate(this.fireworksPrefab, this.transform.localPosition, new Quaternion(0f, 0f, 0f, 0f));
				iTween.Pause(this.transform.gameObject);
				UnityEngine.Object.Destroy(this.transform.gameObject);
				GameMainUtil.BugDestoried++;
				GameMainUtil.audioController.playBuggo();
				// The roll is 0 to 11 and only 0 to 3 play a sound, so one death in three is
				// voiced.
				int sound = UnityEngine.Random.Range(0, 12);
				while (sound == this.lastSound2)
				{
					sound = UnityEngine.Random.Range(0, 12);
				}
				if (sound == 0)
				{
					AudioController.Play(43);
				}
				else if (sound == 1)
				{
					AudioController.Play(44);
				}
				else if (sound == 2)
				{
					AudioController.Play(45);
				}
				else if (sound == 3)
				{
					AudioController.Play(30);
				}
				this.lastSound2 = sound;
			}
			else
			{
				// Example: with bloodScaleX 1, a regular germ at 50 health gets width 0.5, and a
				// boss at 60 gets 0.6.
				this.bloodObj.transform.localScale = new Vector3(this.bloodScaleX * this.blood / 100f, this.bloodObj.transform.localScale.y, this.bloodObj.transform.localScale.z);
			}
			// Every bullet that hits is destroyed, whether or not the germ died.
			iTween.Pause(col.transform.gameObject);
			UnityEngine.Object.Destroy(col.transform.gameObject);
		}
	}
}

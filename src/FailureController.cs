/*
 * Button handlers for the failure screen: restartGame loads GameScene and backToFirst loads
 * IndexScene.
 */
using UnityEngine;

public class FailureController : MonoBehaviour
{
	private TimeHandler timeHandler;

	private void Start()
	{
		this.timeHandler = GameObject.Find("HUD/Time").GetComponent<TimeHandler>();
	}

	private void Update()
	{
	}

	public void restartGame()
	{
		Application.LoadLevel("GameScene");
	}

	public void backToFirst()
	{
		Application.LoadLevel("IndexScene");
	}
}

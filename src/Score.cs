/*
 * Shows the score as text every frame and starts the player's taunt coroutine whenever the value
 * differs from last frame.
 */
using UnityEngine; 

public class Score : MonoBehaviour { 
	public int score = 0;
	private PlayerControl playerControl;
	private int previousScore;
	void Awake() {
		playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent("PlayerControl") as PlayerControl;
	}


	void Update() {
		GetComponent<GUIText>().text = "Score: " + score;
		if (previousScore != score) {
			playerControl.StartCoroutine(playerControl.Taunt());
		}
		previousScore = score;
	}
}

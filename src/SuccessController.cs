/*
 * Runs the success screen: showBox plays the box scale tween and plays a sound when it ends, and
 * the other methods load scenes. showBoxScene sets BoxMainUtil.toRandom first; because the flag is
 * static it survives the load and makes the box scene reveal the newly won slot.
 */
using UnityEngine;

public class SuccessController : MonoBehaviour {

	TimeHandler timeHandler;

	public int maxBook = 1;
	public int maxPage = 21;
	GameObject bookPage;
	GameObject book;

	public static GameObject currentBook;
	// Use this for initialization
	void Start () {
		timeHandler = GameObject.Find ("HUD/Time").GetComponent<TimeHandler>();
		bookPage = GameObject.Find ("SuccessInterface/BookPage");
		book = GameObject.Find ("SuccessInterface/BtnBook");
	}

	// Update is called once per frame
	void Update () {
	}

	public void showBox () {
		TweenScale boxTween = GameObject.Find ("SuccessInterface/box").GetComponent<TweenScale>();
		boxTween.AddOnFinished (new EventDelegate.Callback(this.playsound));
		boxTween.PlayForward ();
	}

	public void playsound () {
		AudioController.Play (18);
	}

	public void restartGame() {
		Application.LoadLevel ("GameScene");
	}

	public void showBoxScene() {
		BoxMainUtil.toRandom = 1;
		Application.LoadLevel ("BoxScene");
	}
	public void backToFirst() {
		Application.LoadLevel ("IndexScene");
	}

}

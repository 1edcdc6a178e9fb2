/*
 * Drives one slot of the collection grid by switching its UISprite between its own picture in
 * spriteName and the "itemlock" picture, either at once or inside a TweenScale round trip. An
 * animated change plays the tween forward, swaps the sprite in the finish callback, and then plays
 * the tween back. showStar and the animated showItem also place a copy of starPrefab at the slot's
 * centre as a child.
 */
using UnityEngine;

public class BoxItemManager : MonoBehaviour {

	public int m;
	public GameObject starPrefab;
	private Color[] colors = new Color[]{
		Color.white, 
		Color.green, 
		Color.red, 
		Color.yellow
	};
	public string spriteName = "close";
	void Start () {
	}
	
	void Update () {
	}

	public void showStar() {
		// The star is made a child first and then moved to local zero, so it sits on the slot
		// whatever position it was spawned at.
		GameObject gb = (GameObject)Instantiate(starPrefab, transform.localPosition, transform.rotation);
		gb.transform.parent = transform;
		gb.transform.localPosition = Vector3.zero;
	}

	public void showItem(bool animation) {
		if (animation) {
			GameObject gb = (GameObject)Instantiate(starPrefab, transform.localPosition, transform.rotation);
			gb.transform.parent = transform;
			gb.transform.localPosition = Vector3.zero;
			TweenScale ts = gameObject.GetComponent<TweenScale>();
			// SetOnFinished replaces any earlier callback, so afterShowItem runs when the forward
			// scale ends and swaps the sprite at that moment.
			ts.SetOnFinished(new EventDelegate.Callback(this.afterShowItem));
			ts.Play(true);
		} else {
			gameObject.GetComponent<UISprite> ().spriteName = spriteName;
		}
	}

	
	public void hideItem(bool animation) {
		if (animation) {
			TweenScale ts = gameObject.GetComponent<TweenScale>();
			ts.SetOnFinished(new EventDelegate.Callback(this.afterHideItem));
			ts.Play(true);
		} else {
			gameObject.GetComponent<UISprite> ().spriteName = "itemlock";
		}

	}

	public void afterHideItem() {
		gameObject.GetComponent<UISprite> ().spriteName = "itemlock";
		TweenScale ts = gameObject.GetComponent<TweenScale>();
		// Setting the empty callback before the reverse play stops this method from running again
		// when the reverse tween ends.
		ts.SetOnFinished(new EventDelegate.Callback(this.nullCallBack));
		ts.Play(false);
	}

	public void afterShowItem() {
		gameObject.GetComponent<UISprite> ().spriteName = spriteName;
		TweenScale ts = gameObject.GetComponent<TweenScale>();
		// As in afterHideItem, the empty callback keeps the reverse tween from calling
		// afterShowItem a second time.
		ts.SetOnFinished(new EventDelegate.Callback(this.nullCallBack));
		ts.Play(false);
	}

	public void nullCallBack() {
	}
}

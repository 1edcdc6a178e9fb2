/*
 * Builds and pages the collection screen: a 4 by 6 grid of slot prefabs, five page indicators,
 * left and right arrows, and one atlas per book page. Progress comes from BoxMainUtil's static
 * items and boxNum, which Start loads before building the grid. If SuccessController set
 * BoxMainUtil.toRandom before loading this scene, a short iTween move ends in randomShowItem. That
 * method stars the new slot and raises the comic book count once every slot is filled.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class BoxManager : MonoBehaviour {

	UISprite[] pages = new UISprite[5];
	int currentPage = 1;
	GameObject left;
	GameObject right;
	public GameObject itemPrefab;
	public UIAtlas[] atlas;
	GameObject currentSprite;
	// Use this for initialization
	void Start () {
		BoxMainUtil.ReadSetting ();
		for (int i = 1; i < 6; i ++) {
			UISprite page = GameObject.Find("page/page"+i).GetComponent<UISprite>();
			pages[i - 1] = page;
		}
		left = GameObject.Find ("BoxInterface/Left");
		right = GameObject.Find ("BoxInterface/Right");
		left.SetActive (false);
		init ();
	}
	
	
	
	public void init() {
		GameObject container = GameObject.Find ("ItemContainer");
		// Rows i 0-3 and columns j 0-5 are named "item{i}{j}". Slots are laid out 200 units apart
		// from x -500 and 180 apart downward from y 200. The picture name is the 1-based slot
		// number, so i=1, j=2 gives "9".
		for (int i = 0; i < 4; i ++) {
			for (int j = 0; j < 6; j ++) {
				GameObject item = (GameObject)Instantiate(itemPrefab, Vector3.zero, transform.rotation);
				item.transform.parent = container.transform;
				item.name = "item" + i + ""+j;
				item.transform.localPosition = new Vector3(-500 + j*200,200 - 180 * i,0);
				item.transform.localScale = Vector3.one;
				BoxItemManager bm = item.GetComponentInChildren<BoxItemManager>();
				bm.spriteName = (i*6 + (j + 1)) +string.Empty;
				bm.m = i;
			}
		}
		showPage (BoxMainUtil.boxNum);
		toRandom ();
	}

	/// <summary>
	/// Pages before the current book show all 24 pictures, the current book's page shows only
	/// collected slots, and later pages stay locked. The arrow states set here are then replaced by
	/// checkBorder, which looks only at the page number.
	/// </summary>
	void showPage(int p) {
		if (p > 5) {
			p = 5;
		}
		if (p == BoxMainUtil.boxNum) {
			right.SetActive (false);
			if (p == 1) {
				left.SetActive (false);
			} else {
				left.SetActive (true);
			}
		} else {
			right.SetActive (true);
			if (p == 1) {
				left.SetActive (false);
			} else {
				left.SetActive (true);
			}
		}
		if (p < BoxMainUtil.boxNum) {
			for (int i = 0; i < 4; i ++) {
				for (int j = 0; j < 6; j ++) {
					currentSprite = GameObject.Find("ItemContainer/item" + i+ ""+ j + "/Sprite");
					// Each page uses its own atlas, atlas[p - 1], and it is assigned before any
					// picture name is set.
					currentSprite.GetComponent<UISprite> ().atlas = atlas[p - 1];
					BoxItemManager bm = currentSprite.GetComponent<BoxItemManager>();
					bm.hideItem(false);
					showItem(i, j);
				}
			}
		} else {
			for (int i = 0; i < 4; i ++) {
				for (int j = 0; j < 6; j ++) {
					currentSprite = GameObject.Find("ItemContainer/item" + i+ ""+ j + "/Sprite");
					currentSprite.GetComponent<UISprite> ().atlas = atlas[p - 1];
					BoxItemManager bm = currentSprite.GetComponent<BoxItemManager>();
					bm.hideItem(false);
					int value = BoxMainUtil.items[i*6 + j];
					if ( value == 1 && p == BoxMainUtil.boxNum) {
						showItem(i, j);
					}
				}
			}
		}
		currentPage = p;
		for (int i = 0; i < 5; i ++) {
			//page
			if (i == p - 1) {
				pages[i].spriteName = "page";
			} else {
				pages[i].spriteName = "pageblank";
			}
		}
		checkBorder ();


		// An all-zero items array on book 1 plays clip 7. Otherwise the number of collected slots
		// picks clip 2 for 21 or 22 and clip 1 for exactly 13.
		int[] emptyForCheck = new int[24];
		if (BoxMainUtil.items.SequenceEqual(emptyForCheck) && BoxMainUtil.boxNum == 1) {
			AudioController.PlaySingle(7);
		} else {
			int count = 0;
			for (int i = 0; i < BoxMainUtil.items.Length; i ++) {
				int item = BoxMainUtil.items[i];
				if (item > 0) {
					count++;
				}
			}
			if (count > 20 && count < 23) {
				AudioController.PlaySingle(2);
			} else if (count > 12 && count < 14) {
				AudioController.PlaySingle(1);
			}
		}

	}

	void checkBorder() {
		if (currentPage == 1) {
			left.SetActive (false);
			right.SetActive (true);
		} else if (currentPage == 5) {
			left.SetActive (true);
			right.SetActive (false);
		} else {
			left.SetActive (true);
			right.SetActive (true);
		}
	}

	public void nextPage() {
		if (currentPage > 5) {
			currentPage = 5;
		} 
		showPage (currentPage + 1);
		checkBorder ();
	}

	public void lastPage() {
		if (currentPage < 1) {
			currentPage = 1;
		}
		showPage (currentPage - 1);
		checkBorder ();
	}

	public void showStar(int m, int n) {
		currentSprite = GameObject.Find("ItemContainer/item" + m+ ""+ n + "/Sprite");
		BoxItemManager bm = currentSprite.GetComponent<BoxItemManager>();
		bm.showStar ();
	}
	public void showItem(int m, int n) {
		currentSprite = GameObject.Find("ItemContainer/item" + m+ ""+ n + "/Sprite");
		BoxItemManager bm = currentSprite.GetComponent<BoxItemManager>();
		bm.showItem (true);
	}

	public void showItemWithoutAnimation(int m, int n) {
		currentSprite = GameObject.Find("ItemContainer/item" + m+ ""+ n + "/Sprite");
		BoxItemManager bm = currentSprite.GetComponent<BoxItemManager>();
		bm.showItem (false);
	}

	/// <summary>
	/// NewIndex maps to row index/6 and column index%6, so 13 is row 2, column 1. Any empty slot
	/// returns early, so the success step runs only when all 24 are filled.
	/// </summary>
	public void randomShowItem() {
		int index = BoxMainUtil.NewIndex;
		showStar (index / 6, index % 6);
		for (int i = 0; i < BoxMainUtil.items.Length; i ++) {
			if (BoxMainUtil.items[i] == 0) {
				return;
			}
		}
		//show Success Page!
		showSuccessPage ();
		AudioController.PlaySingle(0);
	}

	void showSuccessPage() {
		ComicMainUtil.ReadBoxNum ();
		ComicMainUtil.bookNum ++;
		ComicMainUtil.SaveSetting ();
	}

	public void showComic() {
	}

	/// <summary>
	/// Clearing the flag stops a later load of this scene from revealing the slot again. timeScale
	/// is set back to 1 because the game scene's pause leaves it at 0, which would hold the iTween
	/// move.
	/// </summary>
	void toRandom(){
		if (BoxMainUtil.toRandom > 0) {
			BoxMainUtil.toRandom = 0;
			Time.timeScale = 1;
			Hashtable ht = new Hashtable();
			ht.Add("x", transform.localPosition.x);
			ht.Add("time", 1);
			ht.Add("oncomplete", "randomShowItem");
			iTween.MoveTo(gameObject, ht);
		}
	}
}

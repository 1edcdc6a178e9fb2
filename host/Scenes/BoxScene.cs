// BoxScene: the sticker album, five pages of 24 items, built as the scene file would hold it.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void BoxScene ()
		{
			MainCamera ();
			Audio ();
			Add<BoxMainUtil> ("BoxMainUtil");
			GameObject ui = Obj ("UI Root");
			GameObject page = Obj ("page", ui);
			// The loop runs i = 1 to 5, so there are five page widgets, page1 to page5, and each
			// one shows the pageblank sprite.
			for (int i = 1; i < 6; i++) {
				Widget ("page" + i, page, "pageblank");
			}
			GameObject box = Obj ("BoxInterface", ui);
			Obj ("ItemContainer", box);
			BoxManager manager = Add<BoxManager> ("BoxManager");
			Button ("Left", box, manager, "lastPage");
			Button ("Right", box, manager, "nextPage");
			Button ("showFirst", box, Add<InterfaceController> ("InterfaceController"), "showFirst");
			// The item template is a BoxItemManager on a Sprite child that shows itemlock and has
			// a star prefab. Its TweenScale shrinks to zero over 0.3 seconds and stays disabled
			// until something enables it.
			GameObject item = Obj ("item");
			BoxItemManager bm = Add<BoxItemManager> ("Sprite", item);
			bm.gameObject.AddComponent<UISprite> ().spriteName = "itemlock";
			bm.starPrefab = Prefab (Widget ("star", null, "star").gameObject);
			TweenScale ts = bm.gameObject.AddComponent<TweenScale> ();
			ts.to = Vector3.zero;
			ts.duration = 0.3f;
			ts.enabled = false;
			manager.itemPrefab = Prefab (item);
			// Five atlases, atlas1 to atlas5, each on its own prefab, fill indices 0 to 4.
			manager.atlas = new UIAtlas [5];
			for (int i = 0; i < 5; i++) {
				manager.atlas [i] = Prefab (Obj ("atlas" + (i + 1))).AddComponent<UIAtlas> ();
			}
		}
	}
}

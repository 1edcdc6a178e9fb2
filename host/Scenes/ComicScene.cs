// ComicScene: the comic book cubes and their MegaBooks, built as the scene file would hold it.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void ComicScene ()
		{
			MainCamera ();
			Audio ();
			ComicMainUtil main = Add<ComicMainUtil> ("ComicMainUtil");
			GameObject ui = Obj ("UI Root");
			TweenPosition book = Add<TweenPosition> ("BookInterface", ui);
			book.enabled = false;
			book.gameObject.AddComponent<BookClickHandler> ();
			Button ("BtnOK", book.gameObject, main, "LoadMainScene");
			Books (book.gameObject, ui, 3);
		}

		// Book cubes 1..n under parent, each with its Lock; a click plays the cube's tweens, and
		// their end shows Book<i>: a MegaBook of 40 pages with the BookManager that hides it at
		// start (the cube shows Book<i> itself), paged by BookControlContainer_Book<i>'s buttons.
		static void Books (GameObject parent, GameObject ui, int n)
		{
			for (int i = 1; i <= n; i++) {
				MegaBook mega = Add<MegaBook> ("Book" + i);
				for (int p = 0; p < 40; p++) {
					mega.pages.Add (Obj ("page" + p, mega.gameObject));
				}
				BookManager manager = mega.gameObject.AddComponent<BookManager> ();
				manager.Book = mega.gameObject;
				BookCubeClick cube = Add<BookCubeClick> ("BookCube" + i, parent, 400 * i - 800, 0);
				GameObject go = cube.gameObject;
				cube.Book = manager.gameObject;
				go.AddComponent<UISprite> ().spriteName = "book" + i;
				TweenPosition tp = go.AddComponent<TweenPosition> ();
				tp.from = go.transform.localPosition;
				TweenRotation tr = go.AddComponent<TweenRotation> ();
				tr.to = new Vector3 (0, 0, 360);
				TweenScale ts = go.AddComponent<TweenScale> ();
				ts.to = new Vector3 (3, 3, 1);
				foreach (UITweener t in go.GetComponents<UITweener> ()) {
					t.duration = 0.5f;
					t.enabled = false;
				}
				ts.onFinished.Add (new EventDelegate (cube, "showRealBook"));
				Add<LockClick> ("Lock", go).gameObject.AddComponent<UISprite> ().spriteName = "lock";
				GameObject control = Obj ("BookControlContainer_Book" + i, ui);
				Button ("lastPage", control, manager, "lastPage");
				Button ("nextPage", control, manager, "nextPage");
				Button ("close", control, manager, "close");
			}
		}
	}
}

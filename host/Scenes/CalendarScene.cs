// CalendarScene: the month grid of brushing days with stars, built as the scene file would hold it.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void CalendarScene ()
		{
			MainCamera ();
			Audio ();
			CalendarMainUtil main = Add<CalendarMainUtil> ("CalendarMainUtil");
			GameObject calendar = Obj ("CalendarInterface", Obj ("UI Root"));
			Label ("LabelMonth", calendar);
			// i runs from 1 to 7 and days is indexed from 0, so Day1 gets Sun and Day7 gets Sat.
			string[] days = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
			for (int i = 1; i < 8; i++) {
				Label ("Day" + i, calendar, days [i - 1]);
			}
			Obj ("CellContainer", calendar);
			CalendarCellController cells = Add<CalendarCellController> ("CalendarCellController");
			// The cell template is built with no parent, gets a starempty sprite and a label, and
			// is then handed to CalendarCellController as cellPrefab.
			GameObject cell = Widget ("Cell", null, "cell").gameObject;
			Widget ("Sprite", cell, "starempty");
			Label ("Label", cell);
			cells.cellPrefab = Prefab (cell);
			// The month paging buttons are given the cell controller, and the return button is
			// given CalendarMainUtil.
			Button ("showPreMonth", calendar, cells, "showPreMonth");
			Button ("showNextMonth", calendar, cells, "showNextMonth");
			Button ("LoadMainScene", calendar, main, "LoadMainScene");
		}
	}
}

/*
 * Drives the calendar, album and comic scenes as a player would, and checks what they show and
 * save. Each test calls Play.Start, which resets the game's statics and makes a fresh data folder.
 * It then writes save files there with Write and runs Do commands such as waits and clicks. It
 * asserts on label texts, sprite names, game statics and the files read back with Read. Text and
 * Sprite come from FrontTests; Start, Do and the log checks come from Play.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.FrontTests;
using static Tests.Play;

namespace Tests
{
	public class AlbumTests
	{
		/// <summary>
		/// Paths sit under Play.Data, which each Start replaces, so a file must be written after
		/// the test's Start; a file written before it would land in the previous test's folder.
		/// </summary>
		static void Write (string file, string text)
		{
			File.WriteAllText (Path.Combine (Data, file), text);
		}

		static string Read (string file)
		{
			return File.ReadAllText (Path.Combine (Data, file));
		}

		[Fact]
		public void CalendarShowsStarsAndTurnsMonths ()
		{
			Start ("CalendarScene");
			// Built from today's date, so the record keys and the expected cells follow whatever
			// month the test runs in; day holds the prefix the keys share, in the yyyy-MM- form
			// the record line uses.
			DateTime first = new DateTime (DateTime.Now.Year, DateTime.Now.Month, 1);
			string day = first.ToString ("yyyy-MM-");
			// Days 4 to 28 full too; next month's 15th has 0 and its 16th no record.
			DateTime next = first.AddMonths (1);
			// Range(4, 25) yields days 4 through 28, each as ;yyyy-MM-dd=2; the leading semicolon
			// joins them to the entry for day 03, and stopping at 28 keeps every key a real day in
			// any month.
			string days = string.Concat (Enumerable.Range (4, 25).Select (d => ";" + day + d.ToString ("00") + "=2"));
			// One record line of date=count pairs split by ';'. Counts 2, 1 and 0 on days 1 to 3
			// are expected to show as full, half and empty stars.
			Write ("_toothbattle_game.txt", "record:" + day + "01=2;" + day + "02=1;" + day + "03=0" + days + ";" + next.ToString ("yyyy-MM-") + "15=0\n");
			Do ("wait 0.1");
			// Cells are expected to run from Cell1 with Sunday first, so day 1 sits at DayOfWeek +
			// 1. A month starting on a Wednesday (3) puts it in Cell4, with days 2 and 3 in the
			// two cells after.
			int cell = (int)first.DayOfWeek + 1;
			Assert.Equal ("1", Text ("CellContainer/Cell" + cell + "/Label"));
			Assert.Equal ("starfull", Sprite ("CellContainer/Cell" + cell + "/Sprite"));
			Assert.Equal ("starhalf", Sprite ("CellContainer/Cell" + (cell + 1) + "/Sprite"));
			Assert.Equal ("starempty", Sprite ("CellContainer/Cell" + (cell + 2) + "/Sprite"));
			Do ("click showNextMonth");
			// The month is joined as a plain int, so it carries no leading zero.
			Assert.Equal (next.Year + "年" + next.Month + "月", Text ("CalendarInterface/LabelMonth"));
			// Their cells had full stars this month.
			cell = (int)next.DayOfWeek + 15;
			Assert.Equal ("15", Text ("CellContainer/Cell" + cell + "/Label"));
			Assert.Equal ("starempty", Sprite ("CellContainer/Cell" + cell + "/Sprite"));
			Assert.Equal ("starempty", Sprite ("CellContainer/Cell" + (cell + 1) + "/Sprite"));
			// Two steps back from next month land on the month before this one.
			Do ("click showPreMonth", "click showPreMonth");
			DateTime last = first.AddMonths (-1);
			Assert.Equal (last.Year + "年" + last.Month + "月", Text ("CalendarInterface/LabelMonth"));
			NoExceptions ();
		}

		// A full second book: the new item gets its star after a second and unlocks the second comic.
		[Fact]
		public void AlbumPagesNewItemAndComicUnlock ()
		{
			Start ("BoxScene");
			// 24 flags of 1 mark the whole page of book 2 as got; the box file holds an items line
			// of comma-separated flags and a boxNum line.
			Write ("_toothbattle_box.txt", "items:" + string.Join (",", Enumerable.Repeat (1, 24)) + "\nboxNum:2\n");
			Write ("_toothbattle_comic.txt", "book:1\n");
			// Set on the statics directly; the assertions below expect index 13 to be the new
			// item, shown in item21 with sprite 14.
			BoxMainUtil.NewIndex = 13;
			BoxMainUtil.toRandom = 1;
			Do ("wait 0.5");
			Transform item = GameObject.Find ("ItemContainer/item21/Sprite").transform;
			// Children of the item's sprite are counted before the star arrives; one second later
			// there should be exactly one more.
			int stars = item.Cast<Transform> ().Count ();
			Assert.Equal ("page", Sprite ("page/page2"));
			Assert.Equal ("pageblank", Sprite ("page/page1"));
			Do ("wait 1");
			Assert.Equal (stars + 1, item.Cast<Transform> ().Count ());
			Assert.Equal ("14", Sprite ("ItemContainer/item21/Sprite"));
			// Filling book 2's page raises the comic file from book:1 to book:2.
			Assert.Equal ("book:2", Read ("_toothbattle_comic.txt").Trim ());
			Assert.True (Logged ("audio: play sound0"));
			Do ("click BoxInterface/Left", "wait 1");
			Assert.Equal ("page", Sprite ("page/page1"));
			// On the first page the Left button is expected to be gone, and page 1 shows its got
			// items by their own sprites.
			Assert.Null (GameObject.Find ("BoxInterface/Left"));
			Assert.Equal ("1", Sprite ("ItemContainer/item00/Sprite"));
			// Two steps right reach page 3, beyond book 2, so its items show as locked while Left
			// is back.
			Do ("click BoxInterface/Right", "wait 1", "click BoxInterface/Right", "wait 1");
			Assert.Equal ("page", Sprite ("page/page3"));
			Assert.Equal ("itemlock", Sprite ("ItemContainer/item00/Sprite"));
			Assert.NotNull (GameObject.Find ("BoxInterface/Left"));
			NoExceptions ();
			// Book 7 is the fifth; its page shows only the items got, and unlocks no comic.
			Start ("BoxScene");
			// Only the first of the 24 flags is 1.
			Write ("_toothbattle_box.txt", "items:1" + string.Concat (Enumerable.Repeat (",0", 23)) + "\nboxNum:7\n");
			Write ("_toothbattle_comic.txt", "book:1\n");
			BoxMainUtil.toRandom = 1;
			Do ("wait 2");
			Assert.Equal ("page", Sprite ("page/page5"));
			Assert.Equal ("1", Sprite ("ItemContainer/item00/Sprite"));
			Assert.Equal ("itemlock", Sprite ("ItemContainer/item01/Sprite"));
			Assert.Equal ("book:1", Read ("_toothbattle_comic.txt").Trim ());
			NoExceptions ();
		}

		[Fact]
		public void ComicBooksOpenPageCloseAndLock ()
		{
			Start ("ComicScene");
			// book:1 unlocks only the first comic, so only BookCube2 carries a Lock.
			Write ("_toothbattle_comic.txt", "book:1\n");
			Do ("wait 0.1");
			Assert.Null (GameObject.Find ("BookCube1/Lock"));
			Assert.NotNull (GameObject.Find ("BookCube2/Lock"));
			// Opening a comic hides its cube and BtnOK and turns the book one step.
			Do ("click BookCube1", "wait 3");
			MegaBook book = GameObject.Find ("Book1").GetComponent<MegaBook> ();
			Assert.Null (GameObject.Find ("BookCube1"));
			Assert.Null (GameObject.Find ("BookInterface/BtnOK"));
			float open = book.bookalpha;
			// One page step is 100/22, about 4.55 of bookalpha, and opening turns exactly one.
			Assert.Equal (100f / 22, open, 0.2f);
			Do ("click BookControlContainer_Book1/nextPage", "wait 3");
			Assert.Equal (2 * open, book.bookalpha, 0.2f);
			Do ("click BookControlContainer_Book1/lastPage", "wait 3");
			Assert.Equal (open, book.bookalpha, 0.2f);
			// Paging stops at the 11th step of 22.
			Do (Enumerable.Repeat ("click BookControlContainer_Book1/nextPage", 12).Append ("wait 3").ToArray ());
			Assert.Equal (50, book.bookalpha, 0.2f);
			Do ("click BookControlContainer_Book1/close", "wait 3");
			// Closing destroys Book1 and brings back its cube and BtnOK.
			Assert.Null (GameObject.Find ("Book1"));
			Assert.NotNull (GameObject.Find ("BookCube1"));
			Assert.NotNull (GameObject.Find ("BookInterface/BtnOK"));
			// No sound0 has played so far; clicking a lock must play it.
			Assert.False (Logged ("audio: play sound0"));
			Do ("click BookCube2/Lock");
			Assert.True (Logged ("audio: play sound0"));
			NoExceptions ();
		}

		// Users with no files after one on book 3 with 2 comics: the first book, no comic.
		[Fact]
		public void AUserWithNoFilesStartsAfresh ()
		{
			Start ("ComicScene");
			// These names carry no user prefix: they are the files of the user the scene starts
			// with. User 2's files below are named 2_ plus the same name, after Global.uid.
			Write ("_toothbattle_box.txt", "boxNum:3\n");
			Write ("_toothbattle_comic.txt", "book:2\n");
			Do ("wait 0.1", "click BtnOK", "click hideFirstAndShowBox", "wait 1");
			Assert.Equal ("page", Sprite ("page/page3"));
			// Changing Global.uid mid-scene switches to files this user lacks, so the box is
			// expected back on page 1.
			Global.uid = "2";
			Do ("click showFirst", "click hideFirstAndShowBox", "wait 1");
			Assert.Equal ("page", Sprite ("page/page1"));
			// Its first page fills: the first comic.
			Write ("2_toothbattle_box.txt", "items:" + string.Join (",", Enumerable.Repeat (1, 24)) + "\n");
			BoxMainUtil.toRandom = 1;
			Do ("click showFirst", "click hideFirstAndShowBox", "wait 2");
			Assert.Equal ("book:1", Read ("2_toothbattle_comic.txt").Trim ());
			Global.uid = "3";
			// User 3 has no comic file, so even the first book stays locked.
			Do ("click showFirst", "click hideFirstAndShowBook", "wait 1");
			Assert.NotNull (GameObject.Find ("BookCube1/Lock"));
			NoExceptions ();
		}

		[Fact]
		public void NewItemFillsTheLastSlotThenStartsTheNextBook ()
		{
			Start ("BoxScene");
			// All 24 slots are got except slot 5, the only free one.
			BoxMainUtil.items = Enumerable.Repeat (1, 24).ToArray ();
			BoxMainUtil.items [5] = 0;
			BoxMainUtil.NewItem ();
			// ItemToString is boxNum, a colon, then one digit per slot: here 1 followed by 24
			// ones, 26 characters.
			Assert.Equal ("1:" + new string ('1', 24), BoxMainUtil.ItemToString ());
			// A full page moves to book 2 with a fresh page holding just the new item at NewIndex,
			// and saves boxNum:2.
			BoxMainUtil.NewItem ();
			Assert.Equal (2, BoxMainUtil.boxNum);
			Assert.Equal (1, BoxMainUtil.items.Sum ());
			Assert.Equal (1, BoxMainUtil.items [BoxMainUtil.NewIndex]);
			Assert.Contains ("boxNum:2", Read ("_toothbattle_box.txt"));
			// The fifth book is the last.
			BoxMainUtil.boxNum = 5;
			BoxMainUtil.items = Enumerable.Repeat (1, 24).ToArray ();
			BoxMainUtil.NewItem ();
			Assert.Contains ("boxNum:5", Read ("_toothbattle_box.txt"));
		}

		[Theory]
		[InlineData (1, "2:101")]
		[InlineData (3, "3:01")]
		[InlineData (2, "2:111")]
		public void MergeBoxRecordKeepsTheFurtherBook (int server, string merged)
		{
			Start ("BoxScene");
			Write ("_toothbattle_box.txt", "items:1,0,1" + string.Concat (Enumerable.Repeat (",0", 21)) + "\nboxNum:2\n");
			// Locally, book 2 has flags 1,0,1; the server string is book n with only slot 1 set.
			// Server book 1 is behind, so the local 2:101 stays. Book 3 is further, so the
			// server's 3:01 wins. The same book, 2, joins the flags into 2:111. PadRight fills to
			// 26: one digit, a colon and 24 flags.
			BoxMainUtil.MergeBoxRecord (server + ":01" + new string ('0', 22));
			// Reading the file back means the merged value must have been saved, not only held in
			// the statics.
			BoxMainUtil.ReadSetting ();
			Assert.Equal (merged.PadRight (26, '0'), BoxMainUtil.ItemToString ());
		}

		[Fact]
		public void AlbumFileRoundTrip ()
		{
			Start ("BoxScene");
			BoxMainUtil.boxNum = 3;
			BoxMainUtil.items [0] = 1;
			BoxMainUtil.items [23] = 1;
			// The file holds a comma-separated items line of 24 flags, then a boxNum line, each
			// ending in a newline.
			BoxMainUtil.SaveSetting ();
			Assert.Equal ("items:1" + string.Concat (Enumerable.Repeat (",0", 22)) + ",1\nboxNum:3\n", Read ("_toothbattle_box.txt"));
			BoxMainUtil.boxNum = 1;
			BoxMainUtil.items = new int [24];
			// The fields are cleared first so the read values come from the file, not from memory.
			BoxMainUtil.ReadSetting ();
			Assert.Equal ("3:1" + new string ('0', 22) + "1", BoxMainUtil.ItemToString ());
		}

		// Blank cells before the first, the last day, and the cell after it hidden.
		[Theory]
		[InlineData (2024, 2, 4, 29)]
		[InlineData (2026, 12, 2, 31)]
		[InlineData (2026, 2, 0, 28)]
		public void CalendarMonthLayout (int year, int month, int blanks, int days)
		{
			Start ("CalendarScene");
			Do ("wait 0.1");
			GameObject.Find ("CalendarCellController").GetComponent<CalendarCellController> ().showMonth (year, month);
			Func<int, Vector3> scale = n => GameObject.Find ("CellContainer/Cell" + n).transform.localScale;
			// Cell n holds day n - blanks, where blanks is the weekday of the 1st with Sunday as
			// 0, and a zero localScale hides a cell. For February 2024, 4 blanks put day 1 in
			// Cell5 and day 29 in Cell33, with Cell34 hidden. With 0 blanks there is no blank cell
			// to check.
			if (blanks > 0) {
				Assert.Equal (Vector3.zero, scale (blanks));
			}
			Assert.Equal ("1", Text ("CellContainer/Cell" + (blanks + 1) + "/Label"));
			Assert.Equal (Vector3.one, scale (blanks + days));
			Assert.Equal (days + "", Text ("CellContainer/Cell" + (blanks + days) + "/Label"));
			Assert.Equal (Vector3.zero, scale (blanks + days + 1));
		}

		[Fact]
		public void CalendarRecordsKeepTheLaterCountAndReadAnEmptyLine ()
		{
			Start ("CalendarScene");
			// 2026-12-01 appears twice; the later count, 3, is kept, leaving 2 dates.
			Write ("_toothbattle_game.txt", "time:136\nrecord:2026-12-01=1;2026-12-02=2;2026-12-01=3\n");
			// CalendarMainUtil.ReadSetting fills GameMainUtil.recordMap, so the asserts look
			// there.
			CalendarMainUtil.ReadSetting ();
			Assert.Equal (2, GameMainUtil.recordMap.Count);
			Assert.Equal (3, GameMainUtil.recordMap ["2026-12-01"]);
			// A record line with nothing after the colon must give an empty map.
			Write ("_toothbattle_game.txt", "time:136\nrecord:\n");
			CalendarMainUtil.ReadSetting ();
			Assert.Empty (GameMainUtil.recordMap);
		}
	}
}

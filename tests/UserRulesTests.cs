/*
 * Checks user handling through the host. It covers paging and deleting in the user scene,
 * UserMainUtil's user list file (reading, saving, deleting by uid) and the index scene's config
 * panel. That panel sets session time, sound and difficulty, and saves them to the user's game
 * file.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Tests.FrontTests;
using static Tests.Play;

namespace Tests
{
	public class UserRulesTests
	{
		static string Listed ()
		{
			// One "uid name head theme" per user, joined by '|'. Missing fields print empty, so "1
			// Ann  " ends in two spaces.
			return string.Join ("|", UserMainUtil.users.Cast<User> ().Select (u => u.uid + " " + u.uname + " " + u.uhead + " " + u.utheme));
		}

		// UserManager: a delete redraws the page it was made on, or the one before when that page is gone;
		// each item of a page can be deleted or picked.
		[Fact]
		public void DeleteKeepsThePageOfTheDeletedUser ()
		{
			Start ("UserScene");
			Users ("users:1=A>boy>1;2=B>boy>1;3=C>boy>1;4=D>boy>1;5=E>boy>1;6=F>boy>1;7=Gia>girl>1;8=Hal>boy>1;9=Ivy>girl>1;10=Jo>girl>2;11=Kim>boy>1;12=Lu>girl>1;13=Mo>boy>1");
			// Two Right clicks reach page three, which holds only Mo. Deleting him leaves twelve
			// users, page three is gone, and page two is shown again.
			Do ("wait 0.1", "click Right", "click Right", "click usercontainer/UserBoy(Clone)/Delete", "click ConfirmDeleteInterface/deleteUser", "wait 0.1");
			Assert.Equal ("Gia Hal Ivy Jo Kim Lu", Names ());
			// Twelve users: no page after this one.
			Assert.Null (Go ("Right"));
			// "#2" picks the second girl on the page: Ivy among Gia, Ivy, Jo and Lu. After her
			// delete, "#2" is Jo.
			Do ("click usercontainer/UserGirl(Clone)/Delete#2", "click ConfirmDeleteInterface/deleteUser", "wait 0.1");
			Assert.Equal ("Gia Hal Jo Kim Lu", Names ());
			Do ("click usercontainer/UserGirl(Clone)#2");
			Assert.Equal ("10 Jo girl 2", Current ());
			NoExceptions ();
		}

		// UserMainUtil: the user list file.
		[Fact]
		public void UserListRoundTripsWithAndWithoutHeadAndTheme ()
		{
			Start ("CreateUserScene");
			Users ("users:1=Ann;2=Bob>boy;3=Cy>girl>4");
			UserMainUtil.ReadSetting ();
			Assert.Equal ("1 Ann  |2 Bob boy |3 Cy girl 4", Listed ());
			User dan = new User ();
			dan.uid = "9";
			dan.uname = "Dan";
			dan.uhead = "boy";
			dan.utheme = "2";
			UserMainUtil.SaveSetting (dan);
			// Saving writes every entry with three fields, leaving a missing head or theme empty
			// after its '>'.
			Assert.Equal ("users:1=Ann>>;2=Bob>boy>;3=Cy>girl>4;9=Dan>boy>2", Users ());
			UserMainUtil.ReadSetting ();
			Assert.Equal ("1 Ann  |2 Bob boy |3 Cy girl 4|9 Dan boy 2", Listed ());
		}

		[Fact]
		public void DeleteUserAndSaveDropsEveryEntryWithThatUid ()
		{
			Start ("CreateUserScene");
			// uid 1 appears twice, and one delete drops both entries. Deleting the only user
			// leaves "users:" and an empty list.
			Users ("users:1=Ann>girl>1;2=Bob>boy>1;1=Ann>girl>3;3=Cy>girl>2");
			UserMainUtil.ReadSetting ();
			UserMainUtil.DeleteUserAndSave ("1");
			Assert.Equal ("users:2=Bob>boy>1;3=Cy>girl>2", Users ());
			Users ("users:2=Bob>boy>1");
			UserMainUtil.ReadSetting ();
			UserMainUtil.DeleteUserAndSave ("2");
			Assert.Equal ("users:", Users ());
			UserMainUtil.ReadSetting ();
			Assert.Empty (UserMainUtil.users);
		}

		// IndexMainUtil: the session time, 136..266 s in steps of 13, shown as MM : SS; the saved sound shown, Middle saved as 2.
		[Fact]
		public void SessionTimeIsClampedAndShownAsMinutesAndSeconds ()
		{
			Start ("IndexScene");
			Global.uid = "1";
			string game = Path.Combine (Data, "1_toothbattle_game.txt");
			// 100 is below the 136 minimum, so it shows and saves as 136 (02 : 16) with minus
			// disabled.
			File.WriteAllText (game, "time:100\nsound:off\n");
			Do ("wait 0.1", "click BtnConfig");
			Assert.False (Go ("CheckSound").GetComponent<UIToggle> ().value);
			Assert.False (Go ("minusBtn").GetComponent<UIButton> ().enabled);
			// Plus gives 149; the first minus returns to 136, and the second is ignored at the
			// minimum.
			Do ("click plusBtn", "click minusBtn", "click minusBtn");
			Assert.Equal ("02 : 16", Text ("timeLabel"));
			Assert.False (Go ("minusBtn").GetComponent<UIButton> ().enabled);
			Assert.Contains ("time:136", File.ReadAllLines (game));
			string shown = "";
			// Each plus adds 13: ten clicks go from 136 to 266 (04 : 26), after which plus is
			// disabled.
			for (int i = 0; i < 10; i++) {
				Do ("click plusBtn");
				shown += Text ("timeLabel") + ",";
			}
			Assert.Equal ("02 : 29,02 : 42,02 : 55,03 : 08,03 : 21,03 : 34,03 : 47,04 : 00,04 : 13,04 : 26,", shown);
			Assert.False (Go ("plusBtn").GetComponent<UIButton> ().enabled);
			// One minus from 266 gives 253 (04 : 13), and Middle saves as difficult:2.
			Do ("click minusBtn", "click CheckMiddle", "click confirmChange");
			Assert.Equal ("04 : 13", Text ("timeLabel"));
			Assert.Equal ("time:253 sound:off difficult:2", string.Join (" ", File.ReadLines (game).Take (3)));
			NoExceptions ();
		}
	}
}

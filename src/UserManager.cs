/*
 * Shows the saved users as pages of up to six avatars in a three-by-two grid under
 * "usercontainer", with the Right and Left arrows for paging and a tweened panel for confirming
 * deletion. Start reads the settings, caches the scene objects and builds page 0. nextPage and
 * prevPage rebuild the grid from UserMainUtil.users using currentPage, and deleteUser reloads the
 * list and pages forward again. An empty list loads the user-creation scene, while a single user
 * with Global.toLoadScene set is copied into Global and the index scene is loaded.
 */
using UnityEngine;

public class UserManager : MonoBehaviour
{

		private int totaluser;
		/// <summary>
		/// Zero-based; page p shows list indices p*6 to p*6+5.
		/// </summary>
		private int currentPage;
		private GameObject next;
		private GameObject prev;
		private GameObject inputControl;
		private GameObject ucontainer;
		private UITweener deleteConfirmInterfaceTween;
				// Use this for initialization
		void Start ()
		{
			UserMainUtil.ReadSetting ();
			ucontainer = GameObject.Find ("usercontainer");
			next = GameObject.Find ("Right");
			prev = GameObject.Find ("Left");
			next.SetActive (false);
			prev.SetActive (false);
			GameObject confirm = GameObject.Find ("ConfirmDeleteInterface");
			// showConfirm plays this tween forward and hideConfirm plays it in reverse.
			deleteConfirmInterfaceTween = confirm.GetComponent("TweenPosition")as UITweener;

			createUsers ();
		}

		public void showCreateInput ()
		{
				Application.LoadLevel ("CreateUserScene");

		}
		void Update ()
		{
		}
		
		public void showConfirm ()
		{
				deleteConfirmInterfaceTween.Play (true);
		}

		public void deleteUser ()
		{
			// Global.userToDelete must be set before this runs.
			User user = Global.userToDelete;
			UserMainUtil.DeleteUserAndSave (user.uid);
			UserMainUtil.ReadSetting ();
			// The grid is rebuilt from page 0, then stepped forward up to the old page count,
			// stopping once the shortened list has no further page. For example, 13 users on page
			// 2 minus one leaves 12: the first step runs (6 < 12), the second does not (12 < 12 is
			// false), so the view lands on page 1.
			int tempPage = currentPage;
			clearUser ();
			next.SetActive (false);
			prev.SetActive (false);			   
			currentPage = 0;
			createUsers ();

			//从删除的页回到当前页
			while (tempPage > 0) {
					tempPage--;
					if (((currentPage + 1) * 6) < UserMainUtil.users.Count) {
						nextPage ();
					}
			}


			hideConfirm ();
		}

		public void deleteUserFromList ()
		{
		}

		public void hideConfirm ()
		{
				deleteConfirmInterfaceTween.Play (false);
		}

		private void createUsers ()
		{
			if (UserMainUtil.users == null || UserMainUtil.users.Count < 1) {
					Application.LoadLevel ("CreateUserScene");
			}
			if (UserMainUtil.users != null) {
				totaluser = UserMainUtil.users.Count;
			}

			if (totaluser == 0) {
					Application.LoadLevel ("CreateUserScene");
					// Application.LoadLevel does not end this method, so returning here keeps the
					// code below from running with no users.
					return;
			}
			if (totaluser == 1 && Global.toLoadScene != null) {
					User user = (User)UserMainUtil.users [0];
					Global.uid = user.uid;
					Global.uname = user.uname;
					Global.uhead = user.uhead;
					Global.utheme = user.utheme;
					Application.LoadLevel ("IndexScene");
			}

			GameObject buttonContainer = GameObject.Find ("ButtonContainer");
			if (totaluser == 0) {
					buttonContainer.transform.localPosition = new Vector3 (0, 400, 0);
			} else {
					buttonContainer.transform.localPosition = Vector3.zero;
			}

			for (int i=0; i<UserMainUtil.users.Count; i++) {
					if (i > 5) {
						break;
					}
					User user = (User)UserMainUtil.users [i];
					createUserItem (user, i);
			}

			// The arrow is shown only when a second page exists.
			if (UserMainUtil.users.Count > (6)) {
				next.SetActive (true);
			}

		}

		public void nextPage ()
		{
				currentPage++;
				clearUser ();
				for (int i=currentPage*6; i<UserMainUtil.users.Count; i++) {
						// Indices past this page are skipped. For example, page 1 with 15 users
						// draws indices 6 to 11 into slots 0 to 5.
						if (i > (currentPage * 6 + 5)) {
							continue;
						}
						User user = (User)UserMainUtil.users [i];
						int itemI = i - (currentPage * 6);
						createUserItem (user, itemI);
				}

				if (UserMainUtil.users.Count > ((currentPage + 1) * 6)) {
					next.SetActive (true);
				} else {
						next.SetActive (false);
				}

				prev.SetActive (true);
		}

		public void prevPage ()
		{

				clearUser ();
				// Draws the page before the current one before currentPage is decremented, and
				// that page always holds six users. A currentPage below 2 here means the view is
				// landing on page 0.
				for (int i=(currentPage-1)*6; i<currentPage*6; i++) {
						User user = (User)UserMainUtil.users [i];
						int itemI = i - (currentPage-1) * 6;
						createUserItem (user, itemI);
				}

				if (currentPage < 2) {
					prev.SetActive (false);
				} else {
						prev.SetActive (true);
				}

				next.SetActive (true);
				currentPage--;
		}

		private void createUserItem (User user, int i)
		{
				// uhead must be "boy" or "girl"; any other head leaves userObject null.
				GameObject userObject = null;
				if (user.uhead == "boy") {
						userObject = (GameObject)Instantiate (Resources.Load ("UserBoy"));
				} else if (user.uhead == "girl") {
						userObject = (GameObject)Instantiate (Resources.Load ("UserGirl"));
				}
				DeleteUser deleteComponent = userObject.GetComponentInChildren<DeleteUser> ();


				deleteComponent.uid = user.uid;
				deleteComponent.uname = user.uname;
				deleteComponent.utheme = user.utheme;


				User tempUser = userObject.GetComponentInChildren<User> ();
				tempUser.uid = user.uid;
				tempUser.uname = user.uname;
				tempUser.utheme = user.utheme;

				// Setting transform.parent keeps the world transform, so the local position and
				// scale are set again below.
				userObject.transform.parent = ucontainer.transform;			
				Vector3 pos;
				// Slot i goes to column i%3 and row i/3. For example, i=4 gives x = -400 + 400 = 0
				// and y = 250 - 350 = -100.
				pos = new Vector3 (-400 + (i % 3) * 400, 250 - (i / 3) * 350, 0);
				userObject.transform.localPosition = pos;
				userObject.transform.localScale = Vector3.one;
				UILabel label = userObject.GetComponentInChildren<UILabel> ();
				label.text = user.uname;
		}

		private void clearUser ()
		{
			foreach (Transform child in ucontainer.transform) {
					// Destroy is deferred until the end of the frame, so the old items disappear
					// after the new ones are added.
					Destroy (child.gameObject);
			}

		}




}

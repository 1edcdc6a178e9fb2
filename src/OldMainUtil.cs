/*
 * Holds game-wide state in static fields that other scripts read and write. Start fills part of
 * that state from the scene. ReadSetting and SaveSetting persist settings in one text file under
 * persistentDataPath. Start measures the screen and picks the camera size from the aspect ratio,
 * then scales five road lanes to match. It also caches the tween components of eight interface
 * panels, the rabbit camera, the rabbit root and the music player. The two setting methods share a
 * name:value line format, so a key written by one must be parsed by the other.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class OldMainUtil : MonoBehaviour
{
		//全局音乐播放器
		public static AudioController audioController;
		//界面
		public static UITweener firstInterfaceTween, pauseInterfaceTween, settingInterfaceTween, 
		successInterfaceTween, failureInterfaceTween, calendarInterfaceTween, bookInterfaceTween, boxInterfaceTween;
		
		//屏幕最右边坐标
		public static float borderX = 0;
		//屏幕下面坐标
		public static float borderY = 0;
		
		public static float baseWidth = 1920, baseHeight = 1080;
		
		//游戏时间和范围
		public static int totalGameTime = 2;
		//游戏音乐是否开启
		public static bool soundOn = true;
		//游戏难度
		public static int gameDifficult = 1;
		//游戏状态： 0开始界面1游戏界面2暂停界面3成功4失败
		public static int GameState = 0;
		//已经打死的虫子个数
		public static int BugDestoried = 0;
		public static float GameScale = 1;

		public static Hashtable recordMap = new Hashtable ();
		
		//生昆虫的位置
		public static float bugBeginX = 5.12f;
		public static float[] allRoads = new float[5];
		public static int roadsNum = 5;
		public static float roadTop = 1.8f, roadBottom = -1.2f;
		
		//将rabbitCameraController出来供脚本调用
		public static RabbitCameraController rabbitCameraController;
		public static GameObject rabbitRoot;
		public static int bookNum = 1, bookPage = 7;
		void Awake ()
		{
				GameScale = 1;
				if (Application.isEditor || Application.isWebPlayer) {
						GameScale = 1;
				}
		}
		

		// Use this for initialization
		void Start ()
		{
				
				// Converts the screen's top-right pixel corner to world space. This runs before
				// orthographicSize is changed below, so borderX and borderY reflect the camera
				// size set in the scene.
				Vector3 rightVector = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
				borderX = rightVector.x;
				borderY = rightVector.y;
				
				print ("size--" + borderX + "--" + Screen.width);
				
				// baseRatio is the 4:3 height/width ratio, 0.75. bili is the current screen's ratio,
				// for example 1080/1920 = 0.5625.
				double baseRatio = float.Parse ((768 + "")) / float.Parse ((1024 + ""));
				double bili = float.Parse ((Screen.height + "")) / float.Parse ((Screen.width + ""));
				
				GameObject castle = GameObject.Find ("castle");
				
				float roadTopY = 1.8f, roadBottomY = -1.2f;
				
				// True for screens wider than 4:3. At 1920x1080, bili is 0.5625 and the size
				// becomes 0.5625*1024/100/1.5 = 3.84. Otherwise the size is fixed at 5.12, the
				// castle is pinned to the left screen edge and bugs spawn at the right edge.
				if (baseRatio > bili) {
						Camera.main.orthographicSize = float.Parse ((bili + "")) * 1024 / 100 / 1.5f; 
				} else {
						Camera.main.orthographicSize = 5.12f;
						castle.transform.localPosition = new Vector3 (-borderX, castle.transform.localPosition.y, castle.transform.localPosition.z);
						bugBeginX = borderX;
				}
				
				// The lanes shrink with the camera. At size 3.84 the factor is 0.75, which gives a
				// top of 1.35 and a bottom of -0.9.
				roadTopY = roadTopY * Camera.main.orthographicSize / 5.12f;
				roadBottomY = roadBottomY * Camera.main.orthographicSize / 5.12f;
				
				float oneRoadHeigh = (roadTopY - roadBottomY) / 5;
				// Stores the centre of each of five equal bands, from top to bottom. At size 5.12
				// each band is 0.6 tall and the lanes are 1.5, 0.9, 0.3, -0.3 and -0.9. roadsNum
				// must stay at or below the array length of 5.
				for (int i = 0; i < roadsNum; i++) {
						allRoads [i] = (roadTopY - (oneRoadHeigh * (i + 1)) + oneRoadHeigh / 2);
				}
				
				
				//初始化界面,得到所有界面
				GameObject firstInterface = GameObject.Find ("FirstInterface");
				// Each panel is looked up by name and must be active in the scene, because
				// GameObject.Find skips inactive objects and a miss throws here.
				firstInterfaceTween = (firstInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject pauseInterface = GameObject.Find ("PauseInterface");
				pauseInterfaceTween = (pauseInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject settingInterface = GameObject.Find ("SettingInterface");
				settingInterfaceTween = (settingInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject successInterface = GameObject.Find ("SuccessInterface");
				successInterfaceTween = (successInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject failureInterface = GameObject.Find ("FailureInterface");
				failureInterfaceTween = (failureInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject calendarInterface = GameObject.Find ("CalendarInterface");
				calendarInterfaceTween = (calendarInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject bookInterface = GameObject.Find ("BookInterface");
				bookInterfaceTween = (bookInterface.GetComponent ("TweenPosition")) as UITweener;
				
				GameObject boxInterface = GameObject.Find ("BoxInterface");
				boxInterfaceTween = (boxInterface.GetComponent ("TweenPosition")) as UITweener;
				
				//初始化相机以及兔子
				rabbitCameraController = GameObject.Find ("RabbitCamera").GetComponent<RabbitCameraController> ();
				// Found before being deactivated, because Find cannot locate it once it is
				// inactive. Later code reaches it through this static reference.
				rabbitRoot = GameObject.Find ("RabbitRoot");
				rabbitRoot.SetActive (false);
				
				audioController = GameObject.Find ("music").GetComponent<AudioController> ();
		}
		
		// Update is called once per frame
		void Update ()
		{
				
		}
		
		/// <summary>
		/// Loads the settings written by SaveSetting. If the file cannot be opened, the static
		/// defaults are kept and the book-unlocking loop below still runs.
		/// </summary>
		public static void ReadSetting ()
		{
				string path = Application.persistentDataPath;
				string filename = "toothbattle.txt";
				StreamReader sr = null;
				try {
						sr = File.OpenText (path + "//" + filename);
				} catch (System.Exception) {
						print ("ReadFile:" + filename + "-------------failure");
				}
				if (null != sr) {
						string line;
						ArrayList arrlist = new ArrayList ();
						while ((line = sr.ReadLine ()) != null) {
								arrlist.Add (line);
						}
						sr.Close ();
						sr.Dispose ();
						//单程序读取toothbattle.txt文件中的集体值
						if (arrlist != null) {
								foreach (string temp in arrlist) {
										// Every line needs a ':' or values[1] throws. Unknown
										// names fall through the switch and are ignored.
										string[] values = temp.Split (char.Parse (":"));
										string name = values [0];
										string value = values [1];
										switch (name) {
										case "time":
												totalGameTime = int.Parse (value);
												break;
										case "sound":
												soundOn = (value == "on" ? true : false);
												break;
										case "difficult":
												gameDifficult = int.Parse (value);
												break;
										case "record":
												// A value such as a=3;b=5 adds key a with 3 and key
												// b with 5. Pieces without '=' are skipped, and a
												// key already in recordMap makes Hashtable.Add
												// throw.
												string[] records = value.Split (char.Parse (";"));
												for (int i=0; i<records.Length; i++) {
														string[] recd = records [i].Split (char.Parse ("="));
														if (recd.Length < 2) {
																continue;
														}
														recordMap.Add (recd [0], int.Parse (recd [1]));
												}
												break;
										case "book":
												// For example, book:2=9 sets bookNum to 2 and
												// bookPage to 9.
												string[] books = value.Split (char.Parse ("="));
												bookNum = int.Parse (books [0]);
												bookPage = int.Parse (books [1]);
												break;
										}
								}
						}
				}
				//初始化界面
				for (int i=0; i<bookNum; i++) {
						// Unlocks books 1 through bookNum by hiding each lock and sets each book's
						// page limit. Every named object must be active for Find to return it.
						GameObject bookLock = GameObject.Find ("BookCube" + (i + 1) + "/Lock");
						bookLock.SetActive (false);
						GameObject book = GameObject.Find ("Book" + (i + 1));
						BookManager bookManager = book.GetComponent<BookManager> ();
						bookManager.maxPage = bookPage;
				}
		}
		
		public static void SaveSetting ()
		{
				string path = Application.persistentDataPath;
				string filename = "toothbattle.txt";
				// Deleting first means the file is rewritten from scratch rather than appended to.
				File.Delete (path + "//" + filename);
				StreamWriter sw;
				FileInfo t = new FileInfo (path + "//" + filename);
				if (!t.Exists) {
						sw = t.CreateText ();
				} else {
						sw = t.AppendText ();
				} 
				//写数据到toothbattle.txt文件中
				sw.WriteLine ("time:" + totalGameTime);
				sw.WriteLine ("sound:" + (soundOn ? "on" : "off"));
				sw.WriteLine ("difficult:" + gameDifficult);
				// Keys are joined as key=value; and the final ';' is trimmed. An empty map writes
				// record:, which ReadSetting splits into one empty piece and skips.
				string recorString = "";
				ArrayList rcList = new ArrayList (recordMap.Keys);
				foreach (string temp in rcList) {
						recorString += temp + "=" + recordMap [temp] + ";";
				}
				if (recorString.EndsWith (";")) {
						recorString = recorString.Substring (0, recorString.Length - 1);
				}
				sw.WriteLine ("record:" + recorString);
				sw.WriteLine ("book:" + bookNum + "=" + bookPage);
				sw.Close ();
				sw.Dispose ();
		}
}

using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// The game's static state and settings. Start fills the lanes, interfaces and rabbit from
/// GameScene; ReadSetting and SaveSetting keep the settings and daily records in the user's file.
/// </summary>
public class GameMainUtil : MonoBehaviour
{
	public static AudioController audioController;
	public static UITweener pauseInterfaceTween, successInterfaceTween, failureInterfaceTween;
	public static GameObject rabbitRoot;
	public static RabbitCanvasController rabbitCanvasController;

	//游戏时间（秒）
	public static int totalGameTime = 136;
	public static bool soundOn = true;
	public static int gameDifficult = 1;
	// 0 QiMen (no area check, for beginners), 1 ShiZhan, 2 XunLian.
	public static int mode = 0;
	// 0 until the first step starts, then GameState.Playing or GameState.Pause.
	public static int GameState = 0;
	public static int BugDestoried = 0;
	public static int failTime = 0;
	public static string BrushId;
	public static float GameScale = 1;
	public static Hashtable recordMap = new Hashtable ();

	public static float bugBeginX = 5.12f;
	public static float[] allRoads = new float[5];
	public static float roadTop = 1.8f, roadBottom = -1.2f;

	void Awake ()
	{
		GameScale = 1;
		GameState = 0;
		BugDestoried = 0;
	}

	void Start ()
	{
		// As in OldMainUtil: screens wider than 4:3 shrink the camera, others move the castle
		// to the left edge and the germs' start to the right edge.
		float borderX = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0)).x;
		float bili = (float)Screen.height / Screen.width;
		if (bili < 0.75f) {
			Camera.main.orthographicSize = bili * 1024 / 100 / 1.5f;
		} else {
			Camera.main.orthographicSize = 5.12f;
			Transform castle = GameObject.Find ("castle").transform;
			castle.localPosition = new Vector3 (-borderX, castle.localPosition.y, castle.localPosition.z);
			bugBeginX = borderX;
		}
		// Five lanes between roadTop and roadBottom, scaled with the camera; allRoads holds
		// their centres from the top.
		float scale = Camera.main.orthographicSize / 5.12f;
		float oneRoadHeigh = (roadTop - roadBottom) * scale / 5;
		for (int i = 0; i < 5; i++) {
			allRoads [i] = roadTop * scale - oneRoadHeigh * i - oneRoadHeigh / 2;
		}

		pauseInterfaceTween = GameObject.Find ("PauseInterface").GetComponent ("TweenPosition") as UITweener;
		successInterfaceTween = GameObject.Find ("SuccessInterface").GetComponent ("TweenPosition") as UITweener;
		failureInterfaceTween = GameObject.Find ("FailureInterface").GetComponent ("TweenPosition") as UITweener;

		// Left active: TimeHandler.Start finds RabbitRoot by name after this.
		rabbitRoot = GameObject.Find ("RabbitRoot");
		rabbitCanvasController = GameObject.Find ("RabbitCanvas").GetComponent<RabbitCanvasController> ();
		audioController = GameObject.Find ("music").GetComponent<AudioController> ();
	}

	static string FilePath ()
	{
		return Application.persistentDataPath + "//" + Global.uid + "_toothbattle_game.txt";
	}

	/// <summary>
	/// Reads the "name:value" lines; recordMap is replaced by the file's records, a repeated date
	/// keeping the later count. A missing file gives the first values.
	/// </summary>
	public static void ReadSetting ()
	{
		totalGameTime = 136;
		soundOn = true;
		gameDifficult = 1;
		mode = 0;
		recordMap = new Hashtable ();
		if (!File.Exists (FilePath ())) {
			print ("ReadFile:" + FilePath () + "-------------failure");
			return;
		}
		foreach (string line in File.ReadAllLines (FilePath ())) {
			string[] values = line.Split (':');
			string value = values [1];
			switch (values [0]) {
			case "time":
				totalGameTime = int.Parse (value);
				break;
			case "sound":
				soundOn = value == "on";
				break;
			case "difficult":
				gameDifficult = int.Parse (value);
				break;
			case "mode":
				mode = int.Parse (value);
				break;
			case "record":
				foreach (string record in value.Split (';')) {
					string[] recd = record.Split ('=');
					// An empty map writes "record:", one entry without '='.
					if (recd.Length < 2) {
						continue;
					}
					recordMap [recd [0]] = int.Parse (recd [1]);
				}
				break;
			}
		}
	}

	public static void SaveSetting ()
	{
		string recorString = "";
		foreach (string date in recordMap.Keys) {
			recorString += date + "=" + recordMap [date] + ";";
		}
		StreamWriter sw = File.CreateText (FilePath ());
		sw.WriteLine ("time:" + totalGameTime);
		sw.WriteLine ("sound:" + (soundOn ? "on" : "off"));
		sw.WriteLine ("difficult:" + gameDifficult);
		sw.WriteLine ("mode:" + mode);
		sw.WriteLine ("record:" + recorString.TrimEnd (';'));
		sw.Close ();
	}
}

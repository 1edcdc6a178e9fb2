/*
 * Loads the per-user game record file when the scene starts and fills GameMainUtil.recordMap from
 * a "record:" line of ';'-separated key=count pairs. It also records the screen corner in world
 * units, finds the audio controller, and LoadMainScene returns to IndexScene. The class's own
 * static recordMap is not the map that ReadSetting fills.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class CalendarMainUtil : MonoBehaviour {
	
	
	public static float borderX = 0;
	
	public static float borderY = 0;
	
	public static float baseWidth = 1920;
	
	public static float baseHeight = 1080;
	
	public static float GameScale = 1f;

	public static AudioController audioController;

	public static System.Collections.Hashtable recordMap = new System.Collections.Hashtable();
	
	void Awake () {
		//init game scale
		GameScale = 1f;
		GameScale = 1f;
		if (Application.isEditor || Application.isWebPlayer) {
			GameScale = 1f;
		}
	}
	void Start () {
		//get screen border coordinate
		Vector3 ps = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		borderX = ps.x;
		borderY = ps.y;

		audioController = GameObject.Find ("music").GetComponent<AudioController> ();
		ReadSetting ();
	}
	
	void Update () {
	}

	public static void ReadSetting()
	{
		string path = Application.persistentDataPath;
		string name = Global.uid + "_toothbattle_game.txt";
		StreamReader sr = null;
		try{
			sr = File.OpenText(path + "//" + name); 
		}
		catch(System.Exception){
			// A missing or unreadable file leaves GameMainUtil.recordMap as it was.
			print ("ReadFile:" + path + "//"+ name + "-------------failure");
			return;
		} 
		if (sr != null) {
			string line;
			ArrayList lineinfos = new ArrayList();
			while ((line = sr.ReadLine()) != null) {
				lineinfos.Add(line);
			}
			sr.Close();
			sr.Dispose();
			if (lineinfos != null)
			{
				// The map is replaced before parsing, so keys absent from the file are dropped,
				// and a key that appears twice keeps its last count.
				GameMainUtil.recordMap = new System.Collections.Hashtable();
				foreach (string lineinfo in lineinfos)
				{
                    string[] cols = lineinfo.Split(char.Parse(":"));
					if (cols.Length < 2) {
						continue;
					}
					string prefixStr = cols[0];
					string lastStr = cols[1];
					switch (prefixStr)
					{
					case "record":
						string[] cols2 = lastStr.Split(char.Parse(";"));
						for(int i = 0; i < cols2.Length; i ++){
							string[] cols3 = cols2[i].Split(char.Parse("="));
							// An entry with no "=", such as the one an empty record map writes,
							// is skipped.
							if (cols3.Length < 2) {
								continue;
							}
							if (GameMainUtil.recordMap.ContainsKey(cols3[0])) {
								GameMainUtil.recordMap.Remove(cols3[0]);
							}
							GameMainUtil.recordMap.Add(cols3[0], int.Parse(cols3[1]));
						}

						break;
					}
				} 
			}
		}
	}

	public void LoadMainScene(){
		Application.LoadLevel("IndexScene");
	}
}

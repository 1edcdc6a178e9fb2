/*
 * Holds collection progress as static state: 24 slot flags in items, where 1 means collected, and
 * the current book in boxNum, which is capped at 5 when read or saved. ReadSetting and SaveSetting
 * move this state to and from a per-user text file with the lines "items:0,1,..." and "boxNum:N".
 * NewItem claims a random free slot and saves. ItemToString and MergeBoxRecord convert the same
 * state to and from a compact "boxNum:digits" string so that a server copy can be merged. As a
 * component it also records the screen corner in world units and finds the audio controller.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class BoxMainUtil : MonoBehaviour {
		
	
	public static float borderX = 0;
	
	public static float borderY = 0;
	
	public static float baseWidth = 1920;
	
	public static float baseHeight = 1080;
	
	public static float GameScale = 1f;

	public static AudioController audioController;

	public static int toRandom = 0;
	
	//when game is playing
	public static int boxNum = 1;
	public static int[] items = new int[24];
	public static int NewIndex = 0;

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
	}

	void Update () {
	}

	/// <summary>
	/// Starts at a random slot and walks forward, wrapping after 23, until it finds an empty one.
	/// The counter passes 24 only when every slot is full; the book then advances, all slots are
	/// cleared, and the slot reached on that step is taken. Example: with all slots full and a
	/// start at 5, step 25 reaches index 6, the reset clears it, and 6 becomes NewIndex.
	/// </summary>
	public static void NewItem(){
		//First Random
		int index = UnityEngine.Random.Range (0, 24);
		int i = 0;
		while (items[index] == 1) {
			index = index + 1;
			i++;
			if (index > 23) {
				index = 0;
			}
			//Spend Too much time find a index, we think we find all to reward one book
			if (i > 24) {
				boxNum ++;
				for (int j = 0; j < items.Length; j ++) {
					items [j] = 0;
				}
			}
		}
		//0-23
		NewIndex = index;
		items [index] = 1;
		SaveSetting ();
	}
	
	
	// Read the board information form the config file
	public static void ReadSetting()
	{
		string path = Application.persistentDataPath;
		string name = Global.uid + "_toothbattle_box.txt";
		StreamReader sr = null;
		try{
			sr = File.OpenText(path + "//" + name); 
			print ("ReadFile:" + name + "---------success");
		}
		catch(System.Exception){
			print ("ReadFile:" + name + "-------------failure");
			for (int i = 0; i < 24; i ++) {
				// If the file is missing or cannot be opened, all items are cleared and boxNum goes
				// back to the first book.
				items[i] = 0;
			}
			boxNum = 1;
			return;
		} 
		if (sr != null) {
			string line;
			ArrayList lineinfos = new ArrayList();
			while ((line = sr.ReadLine()) != null) {
				print (line);
				lineinfos.Add(line);
			}
			sr.Close();
			sr.Dispose();
			if (lineinfos != null)
			{
				foreach (string lineinfo in lineinfos)
				{
					// Each line is split at ':'. Item flags are copied by position, so a shorter
					// list leaves the later slots unchanged.
					string[] cols = lineinfo.Split(char.Parse(":"));
					string prefixStr = cols[0];
					string lastStr = cols[1];
					switch (prefixStr)
					{
					case "items":
						string[] subCols = lastStr.Split(char.Parse(","));
						for (int i = 0; i < subCols.Length; i ++) {
							items [i] = int.Parse (subCols [i]);
						}
						break;
					case "boxNum":
						boxNum = int.Parse(lastStr);
						if (boxNum > 5) {
							boxNum = 5;
						}
						break;
					}
				} 
			}
		}	
	}
	
	public static void SaveSetting()
	{
		string path = Application.persistentDataPath;
		string name = Global.uid + "_toothbattle_box.txt";
		
		// Deleting the file first means every save writes a fresh file holding exactly the two
		// lines below.
		File.Delete (path + "//" + name);
		StreamWriter sw;
		FileInfo t = new FileInfo(path + "//" + name);
		if(!t.Exists)
		{
			sw = t.CreateText();
		}
		else
		{
			sw = t.AppendText();
		}
		string sitems = string.Empty;
		for (int i = 0; i < items.Length; i ++) {
			sitems += items[i].ToString() + ",";
		}
		// Drops the trailing comma; items always has 24 entries, so the string is never empty
		// here.
		sitems = sitems.Substring (0,sitems.Length - 1);
		print (sitems);
		sw.WriteLine ("items:" + sitems);
		if (boxNum > 5) {
			boxNum = 5;
		}
		sw.WriteLine ("boxNum:" + boxNum);
		sw.Close();
		sw.Dispose();
		print ("Write:" + name + "------==" + sitems + "."+boxNum);
	}


    /// <summary>
    /// Joins the flags with no separators. For example, book 3 with only slots 0 and 2 collected
    /// gives "3:101000..." with 24 digits after the colon.
    /// </summary>
    public static string ItemToString() {
		string itemString = string.Empty;
		for (int i = 0; i < items.Length; i ++) {
			itemString += items[i];
		}
		print (boxNum + ":" + itemString);
		return boxNum + ":" + itemString;
    }

	/// <summary>
	/// Reads the local file first and then compares books. A higher local book wins and nothing is
	/// saved. A higher server book replaces the local flags with the server digits. Equal books
	/// take the union, so local 1100 and server 0110 give 1110. Any character other than '1' counts
	/// as not collected.
	/// </summary>
	public static void MergeBoxRecord(string serverStr) {

		if (serverStr == null || serverStr.IndexOf (":") < 0) {
			return;
		}
		if(serverStr.Split(char.Parse(":")).Length < 2){
			return;
		}
		ReadSetting ();
		int mergeBoxNum = int.Parse (serverStr.Split (char.Parse (":")) [0]);
		string mergeBoxItems = serverStr.Split (char.Parse (":")) [1];
		if (boxNum > mergeBoxNum){
			return;
		}else if (boxNum < mergeBoxNum) {
			boxNum = mergeBoxNum;
			for(int i = 0; i < mergeBoxItems.Length; i ++){
				if(mergeBoxItems[i] == '1'){
					items[i] = 1;
                }else{
					items[i] = 0;
				}
			}
		} else {
			boxNum = mergeBoxNum;
			for(int i = 0; i < mergeBoxItems.Length; i ++){
				if(items[i] == 1 || mergeBoxItems[i] == '1'){
					items[i] = 1;
                }else{
					items[i] = 0;
				}
			}
		}
		SaveSetting ();
	}
}

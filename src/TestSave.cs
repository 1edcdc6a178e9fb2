/*
 * Debug reader for toothbattle.txt in persistent storage: Start loads its lines and OnGUI prints
 * each one with the storage path in front. LoadFile returns null when the file can't be opened,
 * and then nothing is drawn. CreateFile appends one line, creating the file if needed, and
 * DeleteFile removes the file.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class TestSave : MonoBehaviour {


	ArrayList infoall;


	void Start () {
		print (Application.persistentDataPath);
		infoall = LoadFile (Application.persistentDataPath, "toothbattle.txt");
	}
	

	void Update () {
	
	}


	void CreateFile(string path, string name, string info)
	{
		
		StreamWriter sw;
		FileInfo t = new FileInfo(path + "//" + name);
		if(!t.Exists)
		{
			//If file is not exist, a file is created.
			sw = t.CreateText();
		}
		else
		{
			//If file is in place, it is opened.
			sw = t.AppendText();
		}
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}
	
	ArrayList LoadFile(string path, string name)
	{
		StreamReader sr = null;
		try{
			sr = File.OpenText(path + "//" + name); 
		}
		catch(System.Exception){
			return null;
		} 
		string line;
		ArrayList lineinfos = new ArrayList();
		while ((line = sr.ReadLine()) != null) 
		{
			lineinfos.Add(line);
		}
		sr.Close();
		sr.Dispose();
		return lineinfos;
	}


	void DeleteFile(string path, string name)
	{

		File.Delete(path + "//" + name);
	}

	void OnGUI(){

		if (infoall != null) {
			foreach(string info in infoall){
				GUILayout.Label(Application.persistentDataPath +"--"+ info);
			}
		}

	}
}

/*
 * Keeps a list of users in a text file under Application.persistentDataPath and, as a Unity
 * component, stores the world-space screen corner and the scene's audio controller in static
 * fields. The file holds one line of the form users:uid=name>head>theme;uid=name>head>theme.
 * ReadSetting and readUserSettingById parse that line into the static users list. SaveSetting,
 * UpdateSetting and DeleteUserAndSave delete the file and rewrite that one line from users.
 * SaveSetting and DeleteUserAndSave build the line only from users, so a read should come before
 * them.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
public class UserMainUtil : MonoBehaviour 
{
	public static int toRandom;
	public static float borderX;
	public static float borderY;
	public static float baseWidth = 1920;
	public static float baseHeight = 1080;
	public static float GameScale = 1;
	public static AudioController audioController;
	public static ArrayList users;
	void Awake() 
	{	
		// -1 is Unity's SleepTimeout.NeverSleep value, which keeps the device screen from dimming
		// while the game runs.
		Screen.sleepTimeout = -1;
		GameScale = 1;
		GameScale = 1;
		if(Application.isEditor || Application.isWebPlayer)
		{
			GameScale = 1;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// Converts the top-right screen corner to world coordinates through the main camera.
		// borderX and borderY keep that corner's x and y.
		Vector3 tempV3 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		borderX = tempV3.x;
		borderY = tempV3.y;

		// Needs a scene object named music that carries an AudioController. Without one, Find
		// returns null and Start throws here.
		audioController = GameObject.Find ("music").GetComponent<AudioController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Replaces users with a fresh list before reading, so a missing or unreadable file leaves it
	/// empty rather than null. All lines are read and the file is closed first. Then each line is
	/// split at ':' and only lines whose key is users are parsed.
	/// </summary>
	public static void ReadSetting()
	{
		users = new ArrayList();
		string dir = Application.persistentDataPath;
		string fileName = "userlist.txt";
		StreamReader sr = null;
		try
		{sr = File.OpenText(dir+"//"+fileName );}
		catch(Exception)
		{ 
			print ("ReadFile:"+fileName+"-------------failure");
		}
		if(sr!=null)
		{
			string line; 
			ArrayList arrayList = new ArrayList(); 
			while((line = sr.ReadLine()) != null)
			{   
				//从文件流中读取一行
				print(line);
				arrayList.Add(line);  
				
			}
			sr.Close();
			sr.Dispose();
			if(arrayList!=null)
			{
				foreach(string valueStr in arrayList)
				{
					// Example: users:7=Ann>h1>blue;9=Bob gives two entries. The first is uid 7
					// with name Ann, head h1 and theme blue. The second is uid 9 with name Bob,
					// and its head and theme stay as a new User has them. A line with no ':'
					// throws at sarray[1].
					string[] sarray = valueStr.Split(char.Parse(":"));
					string key = sarray[0];
					string value = sarray[1];
					switch(key)
					{
					case "users":
						if(value==string.Empty)
						{}
						else
						{
							string[] entries = value.Split(char.Parse(";"));
							for(int i=0;i<entries.Length;i++)
							{
								User tempUser = new User();
								tempUser.uid  = entries[i].Split(char.Parse("="))[0];
								// An entry with no '=' throws here, because index 1 of the split
								// does not exist.
								string details = entries[i].Split(char.Parse("="))[1];
								
								tempUser.uname = details.Split(char.Parse(">"))[0];
								// Head and theme are optional, so each is set only when the '>'
								// split gives enough parts.
								if(details.Split(char.Parse(">")).Length>1)
								{tempUser.uhead = details.Split(char.Parse(">"))[1];}
								if(details.Split(char.Parse(">")).Length>2)
								{tempUser.utheme = details.Split(char.Parse(">"))[2];}
								users.Add(tempUser);
							}
						}
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Parses the file the same way as ReadSetting and also refreshes users. It returns the entry
	/// whose uid equals the argument. With duplicate uids the last match wins, and with no match or
	/// no readable file a new blank User comes back.
	/// </summary>
	public static User readUserSettingById(string uid)
	{
		users = new ArrayList();
		User UserHavSetting = new User();
		string dir = Application.persistentDataPath;
		string fileName = "userlist.txt";
		StreamReader sr = null;
		try
		{sr = File.OpenText(dir+"//"+fileName );}
		catch(Exception)
		{ 
			print ("ReadFile:"+fileName+"-------------failure");
		}
		if(sr!=null)
		{
			string line; 
			ArrayList arrayList = new ArrayList(); 
			while((line = sr.ReadLine()) != null)
			{   
				//从文件流中读取一行
				print(line);
				arrayList.Add(line);  
				
			}
			sr.Close();
			sr.Dispose();
			if(arrayList!=null)
			{
				foreach(string valueStr in arrayList)
				{
					string[] sarray = valueStr.Split(char.Parse(":"));
					string key = sarray[0];
					string value = sarray[1];
					switch(key)
					{
					case "users":
						if(value==string.Empty)
						{}
						else
						{
							string[] entries = value.Split(char.Parse(";"));
							for(int i=0;i<entries.Length;i++)
							{
								User tempUser = new User();
								tempUser.uid  = entries[i].Split(char.Parse("="))[0];
								string details = entries[i].Split(char.Parse("="))[1];
								
								tempUser.uname = details.Split(char.Parse(">"))[0];
								if(details.Split(char.Parse(">")).Length>1)
								{tempUser.uhead = details.Split(char.Parse(">"))[1];}
								if(details.Split(char.Parse(">")).Length>2)
								{tempUser.utheme = details.Split(char.Parse(">"))[2];}
								if(tempUser.uid == uid)
								{
									UserHavSetting = tempUser;
								}
								users.Add(tempUser);
							}
						}
						break;
					}
				}
			}
		}
		return UserHavSetting;
	}
	/// <summary>
	/// Writes the entries already in users, then newuser, as one line. There is no trailing ';'
	/// because the new entry comes last. It does not check whether newuser's uid is already
	/// present, so saving the same user twice stores two entries.
	/// </summary>
	public static void SaveSetting(User newuser)
	{
		string dir = Application.persistentDataPath;
		string fileName = "userlist.txt";
		File.Delete (dir+"//"+fileName);
		StreamWriter sw; 
		FileInfo fileInfo = new FileInfo(dir+"//"+fileName );
		if(!fileInfo.Exists)
		{
			sw = fileInfo.CreateText();
		}
		else
		{
			sw = fileInfo.AppendText();
		}
		string newUsers = string.Empty;
		if(users!=null)
		{
			for(int j=0;j<users.Count;j++)
			{
				User tempUser = (User)users[j];
				newUsers = newUsers + tempUser.uid+"="+tempUser.uname+">"+tempUser.uhead+">"+tempUser.utheme+";";
			}
		}
		else
		{
			users = new ArrayList();
		}
		newUsers = newUsers + newuser.uid+"="+newuser.uname+">"+newuser.uhead+">"+newuser.utheme;
		users.Add(newuser);
		print (newUsers);
		sw.WriteLine ("users:"+newUsers) ;
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Every entry whose uid equals Global.uid is replaced with the Global values. When users is
	/// null, it is read from the file first.
	/// </summary>
	public static void UpdateSetting()
	{
		if(users==null) ReadSetting();
		string dir = Application.persistentDataPath;
		string fileName = "userlist.txt";
		File.Delete (dir+"//"+fileName);
		StreamWriter sw; 
		FileInfo fileInfo = new FileInfo(dir+"//"+fileName );
		if(!fileInfo.Exists)
		{
			sw = fileInfo.CreateText();
		}
		else
		{
			sw = fileInfo.AppendText();
		}
		string newUsers = string.Empty;
		User currentUser = new User();
		currentUser.uid = Global.uid;
		currentUser.uname = Global.uname;
		currentUser.uhead = Global.uhead;
		currentUser.utheme = Global.utheme;
		if(users!=null)
		{
			for(int j=0;j<users.Count;j++)
			{
				User tempUser = (User)users[j];
				// Replaces the match both in users and in the text being built, so memory and file
				// agree afterwards.
				if(tempUser.uid == currentUser.uid)
				{
					users[j] = currentUser;
					tempUser = currentUser;
				}
				newUsers = newUsers + tempUser.uid+"="+tempUser.uname+">"+tempUser.uhead+">"+tempUser.utheme+";";
			}
		}
		if(newUsers!=string.Empty)
		{
			// Drops the final ';' the loop leaves, so the line splits into entries with no empty
			// last part.
			newUsers = newUsers.Substring(0,newUsers.Length-1);
		}
		print (newUsers);
		sw.WriteLine ("users:"+newUsers) ;
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Writes every entry in users except those whose uid equals todeleteUid. The users list itself
	/// is not changed.
	/// </summary>
	public static void DeleteUserAndSave(string todeleteUid)
	{
		string dir = Application.persistentDataPath;
		string fileName = "userlist.txt";
		File.Delete (dir+"//"+fileName);
		StreamWriter sw; 
		FileInfo fileInfo = new FileInfo(dir+"//"+fileName );
		if(!fileInfo.Exists)
		{
			sw = fileInfo.CreateText();
		}
		else
		{
			sw = fileInfo.AppendText();
		}
		string newUsers = string.Empty;
		if(users!=null)
		{
			for(int j=0;j<users.Count;j++)
			{
				User tempUser = (User)users[j];
				if(tempUser.uid == todeleteUid)
				{
					continue;					
				}
				newUsers = newUsers + tempUser.uid+"="+tempUser.uname+">"+tempUser.uhead+">"+tempUser.utheme+";";
			}
		}
		// When no entries remain, the line written is just users:, which the readers treat as an
		// empty list.
		if(newUsers!=string.Empty)
		{
			newUsers = newUsers.Substring(0,newUsers.Length-1);
		}
		print (newUsers);
		sw.WriteLine ("users:"+newUsers) ;
		sw.Close();
		sw.Dispose();
	}
	
}

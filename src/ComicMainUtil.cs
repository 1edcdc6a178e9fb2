/*
 * Holds game-wide static settings and stores the player's unlocked book count in a per-user text
 * file of "key:value" lines under persistentDataPath. Start records the world position of the
 * screen's top-right corner and the BookInterface tween, then calls ReadSetting. ReadSetting
 * parses the file into bookNum and hides one Lock object per unlocked book. ReadBoxNum does the
 * same parse without touching the scene. SaveSetting rewrites the file as a single "book:N" line,
 * the same format both readers parse.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class ComicMainUtil : MonoBehaviour {
    public static UITweener bookInterfaceTween;

    #region "Base setting"
    public static float borderX = 0;
    public static float borderY = 0;
    public static float baseWidth = 1920;
    public static float baseHeight = 1080;

    public static int totalGameTime = 2;
    public static bool soundOn = true;
    public static int gameDifficult = 1;

    public static float GameScale = 1;
    #endregion

    #region "Parameters Setting"
    public static Hashtable recordMap = new Hashtable();
    public static int bookNum = 0;
    #endregion
    void Awake()
    {
        // Every branch here leaves GameScale at 1.
        GameScale = 1f;
        GameScale = 1;
        if (Application.isEditor || Application.isWebPlayer)
            GameScale = 1;
    }
    void Start()
    {
        // Converting (Screen.width, Screen.height, 0) gives the world-space position of the
        // screen's top-right corner at depth zero.
        Vector3 borderpoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        borderX = borderpoint.x;
        borderY = borderpoint.y;

        GameObject bookInterface = GameObject.Find("BookInterface");
        // The tween is looked up by component name and cast. If the component is missing or not a
        // UITweener, the result is null.
        bookInterfaceTween = bookInterface.GetComponent("TweenPosition") as UITweener;

        ReadSetting();
    }

    void Update()
    {
    }

    /// <summary>
    /// Loads this player's unlocked book count, then hides the Lock child of BookCube1 up to
    /// BookCube(bookNum); a missing file unlocks no book.
    /// </summary>
    public static void ReadSetting()
    {
        string folder = Application.persistentDataPath;
        // The file name includes Global.uid, so each user id reads and writes its own file.
        string fileName = Global.uid + "_toothbattle_comic.txt";

        StreamReader reader = null;
        try
        {
            // A missing or unreadable file is caught and logged, leaving reader null and bookNum 0.
            reader = File.OpenText(folder + "//" + fileName);
        }
        catch (Exception e)
        {
            print("ReadFile:" + fileName + "-------------failure");
            bookNum = 0;
        }
        if (reader != null)
        {
            string text;
            ArrayList filelist = new ArrayList();
            // All lines are collected before parsing, so the reader is closed before any value is
            // used.
            while ((text = reader.ReadLine()) != null)
            {
                filelist.Add(text);
            }
            reader.Close();
            reader.Dispose();
            if (filelist != null)
            {
                foreach (string temptext in filelist)
                {
                    // A line with no colon yields one element, and reading tempItem[1] then
                    // throws. int.Parse also throws on a non-numeric value.
                    string[] tempItem = temptext.Split(char.Parse(":"));
                    string fkey = tempItem[0];
                    string fvalue = tempItem[1];

                    // Only the "book" key is used. Other keys are ignored, and a later "book" line
                    // overrides an earlier one.
                    switch (fkey)
                    {
                        case "book":
                            bookNum = int.Parse(fvalue);
                            break;
                    }
                }
            }
        }

        // For example, bookNum 2 hides BookCube1/Lock and BookCube2/Lock. A missing lock object is
        // skipped.
        for (int i = 0; i < bookNum; i++)
        {
            GameObject bookLock = GameObject.Find("BookCube" + (i + 1) + "/Lock");
            if (bookLock != null)
            {
                bookLock.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Parses the file exactly as ReadSetting does, updating only bookNum and leaving the Lock
    /// objects as they are.
    /// </summary>
    public static void ReadBoxNum()
    {
        string folder = Application.persistentDataPath;
        string fileName = Global.uid + "_toothbattle_comic.txt";

        StreamReader reader = null;
        try
        {
            reader = File.OpenText(folder + "//" + fileName);
        }
        catch (Exception e)
        {
            print("ReadFile:" + fileName + "-------------failure");
            bookNum = 0;
        }
        if (reader != null)
        {
            string text;
            ArrayList filelist = new ArrayList();
            while ((text = reader.ReadLine()) != null)
            {
                filelist.Add(text);
            }
            reader.Close();
            reader.Dispose();
            if (filelist != null)
            {
                foreach (string temptext in filelist)
                {
                    string[] tempItem = temptext.Split(char.Parse(":"));
                    string fkey = tempItem[0];
                    string fvalue = tempItem[1];

                    switch (fkey)
                    {
                        case "book":
                            bookNum = int.Parse(fvalue);
                            break;
                    }
                }
            }
        }
    }

    public static void SaveSetting()
    {
        string folder = Application.persistentDataPath;
        string fileName = Global.uid + "_toothbattle_comic.txt";

        // File.Delete does not throw when the file is absent. After deletion Exists is false, so
        // CreateText starts a fresh file.
        File.Delete(folder + "//" + fileName);
        StreamWriter m_file;
        FileInfo t = new FileInfo(folder + "//" + fileName);
        if (!t.Exists)
        {
            m_file = t.CreateText();
        }
        else
        {
            m_file = t.AppendText();
        }

        // The line is written as "book:N", for example "book:3", which matches the format the
        // readers split on.
        m_file.WriteLine("book" + ":" + bookNum);

        m_file.Close();
        m_file.Dispose();
    }

    public void LoadMainScene()
    {
        // Loads the scene by its name in the build settings.
        Application.LoadLevel("IndexScene");
    }

}

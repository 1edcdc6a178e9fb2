/*
 * Button handlers for the game's menus: most load another Unity scene, while pause and resume
 * drive a shared tween and the TimeHandler. Book and box navigation stores a target scene in
 * Global.toLoadScene before loading "LoadScene". The theme setters write Global.utheme, then
 * themeChoosed saves settings and picks the next scene from Global.toLoadScene.
 */
using UnityEngine;
using System.Collections;

public class InterfaceController : MonoBehaviour {
	public TimeHandler timeHandler;

	private void Start ()
    {
        // Looks up the "Time" object only when no TimeHandler was assigned beforehand; if neither
        // exists the field stays null.
        if (timeHandler == null && GameObject.Find("Time") != null)
        {
            timeHandler = GameObject.Find("Time").GetComponent<TimeHandler>();
        }
	}
	
	private void Update ()
    {
	}

	public void resumeGame ()
	{
		// Resume passes false and pause passes true to the same shared tween, so the two calls
		// form a pair.
		GameMainUtil.pauseInterfaceTween.Play (false);

		timeHandler.resume ();
        timeHandler.resumeRabbitRoot();
	}
    
    public void restartGame ()
	{
        Application.LoadLevel("LoadScene");
    }

	public void startGame ()
	{
        Application.LoadLevel("LoadScene");
	}

	IEnumerator loadScene ()
	{
		AsyncOperation async = Application.LoadLevelAsync("GameScene");
		yield return async;
	}

	public void pauseGame ()
	{
		GameMainUtil.pauseInterfaceTween.Play (true);

		timeHandler.pause ();

        timeHandler.hideRabbitRoot();
	}

	public void hidePauseAndShowFirst ()
	{
		Application.LoadLevel("IndexScene");
	}

	public void showCalendar ()
	{
		Application.LoadLevel("CalendarScene");
	}

	public void hideCalendarAndShowFirst ()
	{
		Application.LoadLevel ("IndexScene");
	}

	public void hideFirstAndShowBook ()
	{
		Global.toLoadScene = "ComicScene";
		Application.LoadLevel ("LoadScene");
	}

	public void hideBookAndShowFirst ()
	{
		Application.LoadLevel ("IndexScene");
	}

    public void hideFirstAndShowBox()
    {
        Global.toLoadScene = "BoxScene";
        Application.LoadLevel("LoadScene");
    }

	public void setTheme1 ()
	{
        Global.utheme = "1";
        themeChoosed();
	}

	public void setTheme2 ()
	{
        Global.utheme = "2";
        themeChoosed();
	}

	public void setTheme3 ()
	{
        Global.utheme = "3";
        themeChoosed();
	}

	public void setTheme4 ()
	{
        Global.utheme = "4";
        themeChoosed();
	}

	public void setTheme5 ()
	{
        Global.utheme = "5";
        themeChoosed();
	}

    public void themeChoosed ()
    {
        UserMainUtil.UpdateSetting();
        // A null target, as set by loadUser, sends the player to the index scene after picking a
        // theme; otherwise "LoadScene" is loaded with the pending target.
        if (Global.toLoadScene != null)
        {
            Application.LoadLevel("LoadScene");
        } else
        {
            Application.LoadLevel("IndexScene");
        }
    }

	public void showFirst ()
	{
		Application.LoadLevel ("IndexScene");
	}

	public void quitApp ()
	{
		Application.Quit ();
	}

	public void loadUser ()
	{
		// Clearing the target makes the later theme choice end on the index scene.
		Global.toLoadScene = null;
		Application.LoadLevel ("ChooseThemeScene");
	}

	public void loadChooseUser ()
	{
		Application.LoadLevel ("UserScene");
	}

    public void test()
    {
        IOSSDK.CallIOSMethod();
    }
}

/*
 * Debug overlay that draws twelve text slots down the screen, 50 pixels apart from y 30. The
 * static SHOW finds the instance on "UI Root" and writes into a slot, ignoring any index of 12 or
 * more.
 */
using UnityEngine;


public class TestShow : MonoBehaviour {


	public string[] infos = {string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty};
	void Start () {
	}
	

	void Update () {
	
	}

	void OnGUI(){
		for (int i = 0; i < infos.Length; i++) {	
			GUI.Label(new Rect(10, 30 + 50*i, 800, 50), i +"-->>"+ infos[i]);
		}
	}

	public static void SHOW(string info, int index)
	{

		TestShow ts = GameObject.Find ("UI Root").GetComponent<TestShow> ();

		if (index < ts.infos.Length) {
			ts.infos[index] = info;
		}

	}

}

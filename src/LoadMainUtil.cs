using UnityEngine;
using System.Collections;

/// <summary>
/// LoadScene's script: opens the scene named in Global.toLoadScene.
/// </summary>
public class LoadMainUtil : MonoBehaviour
{
	void Start ()
	{
		StartCoroutine (loadScene ());
	}

	IEnumerator loadScene ()
	{
		AsyncOperation async = Application.LoadLevelAsync (Global.toLoadScene);
		yield return async;
	}
}

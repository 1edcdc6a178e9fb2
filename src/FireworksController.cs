/*
 * Fades the fireworks object to alpha 0 over 0.2 s, then destroys it through the oncomplete
 * callback, which iTween finds by the method name destory.
 */
using System;
using System.Collections;
using UnityEngine;

public class FireworksController : MonoBehaviour
{
	private void Start()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("alpha", 0);
		hashtable.Add("time", 0.2f);
		hashtable.Add("oncomplete", "destory");
		iTween.FadeTo(this.transform.gameObject, hashtable);
	}

	private void Update()
	{
	}

	private void destory()
	{
		iTween.Pause(this.transform.gameObject);
		UnityEngine.Object.Destroy(this.transform.gameObject);
	}
}

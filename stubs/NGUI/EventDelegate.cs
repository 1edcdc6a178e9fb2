// Stand-in for NGUI's EventDelegate: a callback, or a method called by name on a target.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback ();
	MonoBehaviour target;
	string methodName;
	Callback callback;

	public EventDelegate (Callback call) { callback = call; }

	public EventDelegate (MonoBehaviour target, string methodName) {
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute () {
		// Invokes the named method without checking its target, where NGUI skips a delegate whose
		// target is missing.
		if (callback != null) callback();
		else target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
	}

	public static void Execute (List<EventDelegate> list) {
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}

	public static void Set (List<EventDelegate> list, Callback call) {
		list.Clear();
		list.Add(new EventDelegate(call));
	}

	public static void Add (List<EventDelegate> list, Callback call) {
		foreach (EventDelegate d in list) if (d.callback == call) return;
		list.Add(new EventDelegate(call));
	}
}

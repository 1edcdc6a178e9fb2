// Stand-in for NGUI's UIToggle: a click flips it; toggles sharing a group keep exactly one on; onChange runs on a change.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour {
	static List<UIToggle> list = new List<UIToggle>();
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool on;

	public bool value {
		get { return on; }
		set { if (group == 0 || value) Set(value); }
	}

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	void OnClick () {
		if (enabled) value = !on;
	}

	void Set (bool v) {
		if (on == v) return;
		if (v && group != 0) foreach (UIToggle t in list.ToArray()) if (t != this && t && t.group == group) t.Set(false);
		on = v;
		EventDelegate.Execute(onChange);
	}
}

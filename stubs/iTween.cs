// Stand-in for iTween: MoveTo, ScaleTo and FadeTo run linearly in scaled time on a component of the object, then send oncomplete to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	string kind;
	Hashtable args;
	float time = 1f, delay;
	double elapsed;
	bool local, started;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h.Add(args[i], args[i + 1]);
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, "move"); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, args, "fade"); }

	public static void Pause (GameObject target) { Enable(target, false); }

	public static void Resume (GameObject target) { Enable(target, true); }

	public static float FloatUpdate (float current, float target, float speed) {
		return current + (target - current) * speed * Time.deltaTime;
	}

	static void Launch (GameObject target, Hashtable args, string kind) {
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (old.kind != kind) continue;
			old.kind = null;
			old.enabled = false;
			Destroy(old);
		}
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		if (args.Contains("time")) t.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) t.delay = Convert.ToSingle(args["delay"]);
		t.local = args.Contains("islocal") && (bool)args["islocal"];
	}

	static void Enable (GameObject target, bool on) {
		foreach (iTween t in target.GetComponents<iTween>()) if (t.kind != null) t.enabled = on;
	}

	Vector3 Value {
		get { return kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			// A fade changes nothing on the object in this stub, unlike iTween's FadeTo, which
			// fades its alpha; only the timing and oncomplete run.
			if (kind == "scale") transform.localScale = value;
			else if (kind == "move" && local) transform.localPosition = value;
			else if (kind == "move") transform.position = value;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) {
			started = true;
			from = to = Value;
			if (args.Contains("position")) to = (Vector3)args["position"];
			if (args.Contains("scale")) to = (Vector3)args["scale"];
			if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
			if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		}
		// Always linear here, whereas iTween eases with easeOutExpo unless the args name another
		// easetype.
		float f = time > 0f ? Mathf.Clamp01((float)((elapsed - delay) / time)) : 1f;
		Value = Vector3.Lerp(from, to, f);
		if (f < 1f) return;
		kind = null;
		Destroy(this);
		if (args.Contains("oncomplete")) gameObject.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}
}

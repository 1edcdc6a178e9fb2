// Stand-in for NGUI's UITweener and its TweenPosition, TweenScale, TweenRotation, TweenOrthoSize: the factor runs 0 to 1 or back over duration in unscaled time, then onFinished runs.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor, dir = 1f;

	void Update () {
		float dt = Time.unscaledDeltaTime;
		// Always linear, with no delay and no looping, unlike NGUI's UITweener, which shapes the
		// factor by its animation curve, honours a delay and can loop or ping-pong.
		factor = Mathf.Clamp01(duration > 0f ? factor + dir * (dt / duration + 1e-6f) : dir);
		OnUpdate(factor);
		if (factor != (dir > 0f ? 1f : 0f)) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void Play (bool forward = true) {
		dir = forward ? 1f : -1f;
		enabled = true;
	}

	public void PlayForward () { Play(true); }

	public void SetOnFinished (EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	public void AddOnFinished (EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	protected abstract void OnUpdate (float f);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate (float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate (float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate (float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenOrthoSize : UITweener {
	public float from = 1f, to = 1f;
	protected override void OnUpdate (float f) { GetComponent<Camera>().orthographicSize = Mathf.Lerp(from, to, f); }
}

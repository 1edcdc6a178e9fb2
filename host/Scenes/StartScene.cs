// StartScene: the rabbit intro, run by timed animation events; SkipRabbit skips it.
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		static void StartScene ()
		{
			MainCamera ();
			Audio ();
			SpriteRenderer bg = Add<SpriteRenderer> ("env_bg");
			bg.sprite = Art ("cut1");
			TweenScale ts = bg.gameObject.AddComponent<TweenScale> ();
			ts.to = new Vector3 (1.5f, 1.5f, 1);
			TweenPosition tp = bg.gameObject.AddComponent<TweenPosition> ();
			tp.to = new Vector3 (-2, 1, 0);
			ts.duration = tp.duration = 3;
			ts.enabled = tp.enabled = false;
			Add<SpriteRenderer> ("bed_0").sprite = Art ("bed_0");
			Add<SpriteRenderer> ("bed_1").sprite = Art ("bed_1");
			// The rabbit appears when the notes' zoom ends; its parts' clips then run from there.
			GameObject start = Obj ("rabbit_start");
			GameObject up = Obj ("rabbit_up", start);
			Events (up, 3, "finishUp");
			up.AddComponent<PlayUp> ().cut3Bg = Art ("cut3");
			up.SetActive (false);
			GameObject sit = Obj ("rabbit_sit", start);
			Events (sit, 2, "finishSit");
			sit.AddComponent<PlaySit> ().rabbit_up = up;
			GameObject body = Obj ("rabbit_eye_body", start);
			Events (body, 3, "finishEye");
			PlayEye pe = body.AddComponent<PlayEye> ();
			pe.rabbit_sit = sit;
			pe.rabbit_up = up;
			GameObject push = Obj ("rabbit_push", start);
			Events (push, 6.5f, "push");
			push.AddComponent<PlayPush> ().cut4Bg = Art ("cut4");
			start.SetActive (false);
			GameObject eye = Obj ("rabbit_eye");
			eye.SetActive (false);
			// Its own clip is frozen until changeBg, so the end of env_bg's zoom starts it.
			GameObject front = Obj ("rabbit_front");
			Events (front);
			PlayFrontEye pf = front.AddComponent<PlayFrontEye> ();
			pf.rabbit_eye = eye;
			pf.rabbit_push = push;
			pf.cut3_1Bg = Art ("cut3_1");
			pf.cut4Bg = Art ("cut4");
			tp.onFinished.Add (new EventDelegate (pf, "finishUp"));
			GameObject note = Obj ("note", null, -3, 2);
			Events (note, 1, "back");
			note.AddComponent<SceneController> ().rabbit_start = start;
			Add<SkipRabbit> ("SkipRabbit").gameObject.AddComponent<Collider2D> ();
		}
	}
}

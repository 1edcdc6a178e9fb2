// Helpers the scene builders share: objects, NGUI widgets, panels, placeholder art and sounds.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class Kit
	{
		// An object under parent (a root when parent is null) at a local position.
		public static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0)
		{
			GameObject go = new GameObject (name);
			if (parent != null) {
				go.transform.SetParent (parent.transform, false);
			}
			go.transform.localPosition = new Vector3 (x, y, 0);
			return go;
		}

		// A new object holding one component.
		public static T Add<T> (string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new()
		{
			return Obj (name, parent, x, y).AddComponent<T> ();
		}

		public static UIButton Button (string name, GameObject parent, MonoBehaviour target, string method)
		{
			UIButton b = Add<UIButton> (name, parent);
			b.gameObject.AddComponent<UISprite> ().spriteName = name;
			b.onClick.Add (new EventDelegate (target, method));
			return b;
		}

		public static UIToggle Toggle (string name, GameObject parent, int group, bool value, MonoBehaviour target = null, string method = null)
		{
			UIToggle t = Add<UIToggle> (name, parent);
			t.group = group;
			if (target != null) {
				t.onChange.Add (new EventDelegate (target, method));
			}
			t.value = value;
			return t;
		}

		public static UILabel Label (string name, GameObject parent, string text = "")
		{
			UILabel l = Add<UILabel> (name, parent);
			l.text = text;
			return l;
		}

		public static UISprite Widget (string name, GameObject parent, string spriteName)
		{
			UISprite s = Add<UISprite> (name, parent);
			s.spriteName = spriteName;
			return s;
		}

		// A dialog that slides in from above the screen with its TweenPosition, stopped at load.
		public static TweenPosition Panel (string name, GameObject parent)
		{
			TweenPosition tp = Add<TweenPosition> (name, parent, 0, Screen.height + 30);
			tp.from = tp.transform.localPosition;
			tp.to = Vector3.zero;
			tp.duration = 0.5f;
			tp.enabled = false;
			return tp;
		}

		public static Sprite Art (string name)
		{
			return new Sprite (name);
		}

		public static Sprite[] Arts (string prefix, int count)
		{
			Sprite[] arts = new Sprite[count];
			for (int i = 0; i < count; i++) {
				arts [i] = Art (prefix + i);
			}
			return arts;
		}

		public static AudioClip Clip (string name)
		{
			return new AudioClip (name);
		}

		public static Camera MainCamera ()
		{
			Camera c = Add<Camera> ("Main Camera");
			c.tag = "MainCamera";
			return c;
		}

		public static GameObject Prefab (GameObject go)
		{
			Player.MakePrefab (go);
			return go;
		}

		// Timed animation events: pairs of seconds and method names.
		public static Animator Events (GameObject go, params object[] timeAndMethod)
		{
			Animator a = go.AddComponent<Animator> ();
			for (int i = 0; i + 1 < timeAndMethod.Length; i += 2) {
				a.AddEvent (System.Convert.ToSingle (timeAndMethod [i]), (string)timeAndMethod [i + 1]);
			}
			return a;
		}

		// AudioHolder, which AudioController's statics find, and "music", which the scenes' MainUtils
		// find: each source logs its own name when played.
		public static AudioController Audio ()
		{
			AudioController holder = Sounds ("AudioHolder");
			Sounds ("music");
			return holder;
		}

		static AudioController Sounds (string name)
		{
			AudioController ac = Add<AudioController> (name);
			GameObject go = ac.gameObject;
			ac.music_bg = Add<AudioSource> ("music_bg", go);
			ac.music_buggo = Add<AudioSource> ("music_buggo", go);
			ac.music_fire = Add<AudioSource> ("music_fire", go);
			ac.music_fail = Add<AudioSource> ("music_fail", go);
			ac.music_success = Add<AudioSource> ("music_success", go);
			ac.music_click = Add<AudioSource> ("music_click", go);
			ac.music_jishiqi = Add<AudioSource> ("music_jishiqi", go);
			List<AudioSource> sounds = new List<AudioSource> ();
			for (int i = 0; i < 46; i++) {
				sounds.Add (Add<AudioSource> ("sound" + i, go));
			}
			ac.sounds = sounds.ToArray ();
			return ac;
		}
	}
}

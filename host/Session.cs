// The host's commands: input, native messages, the simulated brush, and what is on screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Host
{
	public static class Session
	{
		/// <summary>
		/// Resets the player and sets the platform, the editor flag and the full data path before
		/// Boot, so the first scene is built on the chosen platform. isEditor is true only for the
		/// OSX and Windows editors.
		/// </summary>
		public static void Start (RuntimePlatform platform, string data, string scene)
		{
			Player.Reset ();
			Directory.CreateDirectory (data);
			Application.platform = platform;
			Application.isEditor = platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor;
			Application.persistentDataPath = Path.GetFullPath (data);
			Player.Scenes = Scenes.Names;
			Player.BuildScene = Scenes.Build;
			Player.Boot (scene);
		}

		/// <summary>
		/// Parses with the invariant culture, so 0.5 reads as a half whatever the machine's locale.
		/// </summary>
		static float Number (string s)
		{
			return float.Parse (s, CultureInfo.InvariantCulture);
		}

		// PATH#N is the Nth active object with that path, counting from 1 in the order they were made.
		static GameObject Find (string path)
		{
			Match m = Regex.Match (path, "^(.*)#(\\d+)$");
			// Without a #N suffix the path goes to GameObject.Find. With one, #0 or a count past
			// the matches gives null, for example Button#3 when only two Buttons are active.
			return m.Success ? Player.FindAll (m.Groups [1].Value).ElementAtOrDefault (int.Parse (m.Groups [2].Value) - 1) : GameObject.Find (path);
		}

		// Runs one command, then one frame.
		public static void Run (string line)
		{
			// A word in double quotes may hold spaces, as in "UI Root".
			string[] w = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
			// An empty line only advances a frame.
			if (w.Length == 0) {
				Player.Frame ();
				return;
			}
			// The second word is resolved as a path for every command, though only click, send and
			// show use it.
			GameObject target = w.Length > 1 ? Find (w [1]) : null;
			switch (w [0]) {
			case "wait":
				Player.Run (Number (w [1]));
				break;
			case "click":
			case "send":
			case "show":
				if (target == null) {
					Player.Log ("no active object " + w [1]);
				} else if (w [0] == "click") {
					Player.Log ("click: " + w [1]);
					Player.Click (target);
				} else if (w [0] == "send") {
					// The words after the method go as one string joined by spaces, or null if
					// there are none. For example, send AndroidHolder setBrushId abc passes abc.
					target.SendMessage (w [2], w.Length > 3 ? string.Join (" ", w.Skip (3)) : null, SendMessageOptions.DontRequireReceiver);
				} else {
					Player.Log (Show (w [1], target));
				}
				break;
			case "hold":
				// Presses at screen (x, y), runs the given number of seconds, then releases at the
				// current mouse position.
				Input.SetMouse (true, new Vector3 (Number (w [1]), Number (w [2]), 0));
				Player.Run (Number (w [3]));
				Input.SetMouse (false, Input.mousePosition);
				break;
			case "key":
				Input.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), w [1]));
				break;
			case "button":
				Input.PressButton (w [1]);
				break;
			case "device":
				Device (w);
				break;
			case "scene":
				Player.Log ("scene: " + Application.loadedLevelName);
				break;
			case "gui":
				foreach (string text in Player.GuiLines) {
					Player.Log ("gui: " + text);
				}
				break;
			default:
				Player.Log ("unknown command: " + line);
				// Returns without running the frame, so an unknown command takes no time.
				return;
			}
			Player.Frame ();
		}

		static void Device (string[] w)
		{
			// connect and disconnect set Brush.connected, and area and id set the brush's fields.
			// Any other word is only logged.
			switch (w [1]) {
			case "connect":
			case "disconnect":
				com.twinkle.stb.Brush.connected = w [1] == "connect";
				break;
			case "area":
				com.twinkle.stb.Brush.area = int.Parse (w [2]);
				break;
			case "id":
				com.twinkle.stb.Brush.id = w [2];
				break;
			}
			Player.Log ("device: " + string.Join (" ", w.Skip (1)));
		}

		// Active, position, scale and the text, sprite or value of the object's widgets.
		public static string Show (string path, GameObject go)
		{
			string s = path + ": active " + go.activeInHierarchy + ", position " + go.transform.localPosition + ", scale " + go.transform.localScale;
			// Every recognized component appends its part in the order GetComponents returns them,
			// so an object with both a label and a button shows both.
			foreach (Component c in go.GetComponents<Component> ()) {
				if (c is UILabel) {
					s += ", text \"" + ((UILabel)c).text + "\"";
				} else if (c is UISprite) {
					s += ", sprite " + ((UISprite)c).spriteName;
				} else if (c is UIToggle) {
					s += ", value " + ((UIToggle)c).value;
				} else if (c is UIButton) {
					s += ", button " + (((UIButton)c).enabled ? "enabled" : "disabled");
				} else if (c is GUIText) {
					s += ", text \"" + ((GUIText)c).text + "\"";
				} else if (c is SpriteRenderer) {
					s += ", sprite " + Name (((SpriteRenderer)c).sprite);
				} else if (c is UnityEngine.UI.Image) {
					s += ", sprite " + Name (((UnityEngine.UI.Image)c).sprite);
				} else if (c is MegaBook) {
					s += ", alpha " + ((MegaBook)c).bookalpha.ToString ("F1", CultureInfo.InvariantCulture);
				}
			}
			return s;
		}

		static string Name (UnityEngine.Object o)
		{
			return o == null ? "none" : o.name;
		}
	}
}

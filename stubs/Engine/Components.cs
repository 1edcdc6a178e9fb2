// Stand-in for Unity's built-in components: Camera, audio, Animator, 2D physics, renderers, GUI
// text and immediate-mode GUI labels, UnityEngine.UI.Image. Plain: they hold their values, and
// AudioSource.Play logs what would sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);
		public static Camera main {
			get { return Player.Live ().Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}
		// Orthographic: the screen maps onto the camera's size around its position.
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float aspect = Screen.width * rect.width / (Screen.height * rect.height);
			Vector3 c = transform.position;
			// The result keeps the input z, whereas Unity treats z as the distance in front of the
			// camera.
			return new Vector3 (c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play ()
		{
			// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip
			// ends.
			isPlaying = true;
			Player.Log ("audio: play " + name);
		}
		public void Stop () { isPlaying = false; }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Player.Log ("audio: play " + (clip == null ? "" : clip.name)); }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		float played;
		List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>> ();
		public void AddEvent (float time, string method) { events.Add (new KeyValuePair<float, string> (time, method)); }
		public void SetTrigger (string name) { Player.Log ("animator: " + this.name + " " + name); }
		internal override void Enabled (bool on) { played = 0; }
		internal override void Tick ()
		{
			float before = played;
			played += Time.deltaTime * speed;
			foreach (KeyValuePair<float, string> e in events.ToList ()) {
				if (e.Key > before && e.Key <= played + 1e-5f && !destroyed) {
					gameObject.SendMessage (e.Value, null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		internal override void Tick ()
		{
			// Only velocity moves the body here; Unity would also apply gravity.
			transform.position = transform.position + (Vector3)velocity * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour
	{
		/// <summary>
		/// Unity's Collider2D has no radius of its own; here every collider is a circle of this
		/// radius.
		/// </summary>
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public void Play () { Player.Log ("particles: play " + name); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize = 24;
	}

	public static class GUI
	{
		public static void Label (Rect position, string text) { Player.GuiLines.Add (text); }
	}

	public static class GUILayout
	{
		public static void Label (string text, params object[] options) { Player.GuiLines.Add (text); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

// Stand-in for the Unity player loop, driven by the host: scene loading, frames, invokes,
// coroutines, native messages, physics triggers and the end-of-frame destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public static Action<string> BuildScene;
		public static string[] Scenes = new string[0];
		public static Action<string> Output = Console.WriteLine;
		public static List<string> Exceptions = new List<string> ();
		public static bool QuitRequested;
		public static List<string> GuiLines = new List<string> ();

		static List<GameObject> objects = new List<GameObject> ();
		static List<Object> toDestroy = new List<Object> ();
		static List<Invocation> invokes = new List<Invocation> ();
		static List<Coroutine> routines = new List<Coroutine> ();
		static List<string[]> nativeMessages = new List<string[]> ();
		static HashSet<string> touching = new HashSet<string> ();
		static string pendingScene;
		static AsyncOperation pendingLoad;
		static bool building;
		internal static int loadedLevel;
		internal static string loadedLevelName;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
		}

		public static void Log (string line) { Output (line); }

		internal static void Exception (System.Exception e, string where)
		{
			string line = "exception: " + e.GetType ().Name + ": " + e.Message + " in " + where;
			Exceptions.Add (line);
			Log (line);
		}

		// Every active object with that path, in the order they were made; the host picks one.
		public static IEnumerable<GameObject> FindAll (string path)
		{
			bool rooted = path.StartsWith ("/");
			string[] parts = path.Trim ('/').Split ('/');
			foreach (GameObject go in Live ()) {
				if (go.name != parts [parts.Length - 1] || !go.activeInHierarchy) {
					continue;
				}
				Transform t = go.transform.parent;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--) {
					match = t != null && t.name == parts [i];
					t = match ? t.parent : null;
				}
				if (match && (!rooted || t == null)) {
					yield return go;
				}
			}
		}

		internal static IEnumerable<GameObject> Live () { return objects.Where (g => !g.destroyed).ToList (); }

		internal static void Register (GameObject go) { objects.Add (go); }

		public static void MakePrefab (GameObject root)
		{
			root.prefab = true;
			foreach (Transform t in root.GetComponentsInChildren<Transform> ()) {
				objects.Remove (t.gameObject);
			}
		}

		public static void Reset ()
		{
			toDestroy.Clear ();
			invokes.Clear ();
			routines.Clear ();
			nativeMessages.Clear ();
			touching.Clear ();
			Exceptions.Clear ();
			GuiLines.Clear ();
			pendingScene = null;
			QuitRequested = false;
			Time.Reset ();
			Input.Clear ();
		}

		public static void Boot (string scene)
		{
			Load (scene);
		}

		public static void SendMessageNextFrame (string objectName, string method, string arg)
		{
			nativeMessages.Add (new string[] { objectName, method, arg });
		}

		// As NGUI handles a touch in Update, the scene's pending Starts run first.
		public static void Click (GameObject go)
		{
			StartPending ();
			go.SendMessage ("OnClick", null, SendMessageOptions.DontRequireReceiver);
			go.SendMessage ("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
		}

		public static void Run (float seconds)
		{
			int frames = (int)Math.Ceiling (seconds * 30 - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++) {
				Frame ();
			}
		}

		/// <summary>
		/// No FixedUpdate or LateUpdate is ever sent, unlike Unity's player loop.
		/// </summary>
		public static void Frame ()
		{
			Time.Advance ();
			List<string[]> messages = nativeMessages;
			nativeMessages = new List<string[]> ();
			foreach (string[] m in messages) {
				GameObject target = GameObject.Find (m [0]);
				if (target != null) {
					target.SendMessage (m [1], m [2], SendMessageOptions.DontRequireReceiver);
				}
			}
			List<Component> all = StartPending ();
			Physics ();
			foreach (Component c in all) {
				if (c.destroyed || !c.gameObject.activeInHierarchy) {
					continue;
				}
				if (c is MonoBehaviour) {
					MonoBehaviour b = (MonoBehaviour)c;
					if (b.started && b.enabled) {
						Messages.Call (b, "Update", null, false);
					}
				} else if (!(c is Behaviour) || ((Behaviour)c).enabled) {
					c.Tick ();
				}
			}
			RunInvokes ();
			RunCoroutines ();
			GuiLines.Clear ();
			foreach (MonoBehaviour b in Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ()) {
				if (b.started && b.enabled && !b.destroyed) {
					Messages.Call (b, "OnGUI", null, false);
				}
			}
			Input.EndFrame ();
			EndOfFrame ();
		}

		static List<Component> StartPending ()
		{
			List<Component> all = Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.ToList ()).ToList ();
			foreach (Behaviour b in all.OfType<MonoBehaviour> ().ToList ()) {
				if (!b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.started = true;
					Messages.Call (b, "Start", null, false);
				}
			}
			return all;
		}

		static void Physics ()
		{
			// Each pair of enabled Collider2D counts as two circles of their radius in the x-y
			// plane and gets only OnTriggerEnter2D; Unity also sends OnTriggerStay2D and
			// OnTriggerExit2D and needs a Rigidbody2D on one side.
			List<Collider2D> colliders = Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider2D> ()).Where (c => c.enabled && !c.destroyed).ToList ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject) {
						continue;
					}
					string key = a.GetHashCode () + "-" + b.GetHashCode ();
					Vector3 d = a.transform.position - b.transform.position;
					bool within = d.x * d.x + d.y * d.y <= (a.radius + b.radius) * (a.radius + b.radius);
					if (!within) {
						touching.Remove (key);
					} else if (touching.Add (key)) {
						a.gameObject.SendMessage ("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage ("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add (new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.OrderBy (x => x.due).ToList ()) {
				if (!invokes.Contains (i) || i.due > Time.time + 1e-5f) {
					continue;
				}
				if (i.owner == null) {
					invokes.Remove (i);
					continue;
				}
				if (i.repeat > 0) {
					i.due += i.repeat;
				} else {
					invokes.Remove (i);
				}
				Messages.Call (i.owner, i.method, null, false);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step (c);
			if (!c.done) {
				routines.Add (c);
			}
			return c;
		}

		static void Step (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ()) {
					c.done = true;
					return;
				}
			} catch (System.Exception e) {
				c.done = true;
				Exception (e, c.owner.GetType ().Name + " coroutine");
				return;
			}
			c.waitFor = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.waitFor is WaitForSeconds) {
				c.due = Time.time + ((WaitForSeconds)c.waitFor).seconds;
			}
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine c in routines.ToList ()) {
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) {
					c.done = true;
				} else if (c.frame < Time.frameCount && (c.waitFor is WaitForSeconds ? Time.time + 1e-5f >= c.due
					: c.waitFor is AsyncOperation ? ((AsyncOperation)c.waitFor).isDone
					: c.waitFor is Coroutine ? ((Coroutine)c.waitFor).done : true)) {
					Step (c);
				}
			}
			routines.RemoveAll (c => c.done);
		}

		internal static void QueueDestroy (Object obj)
		{
			if ((object)obj != null) {
				toDestroy.Add (obj);
			}
		}

		static void EndOfFrame ()
		{
			// Destroyed objects and components get no OnDisable or OnDestroy here, unlike Unity.
			foreach (Object o in toDestroy.ToList ()) {
				if (o is GameObject) {
					GameObject go = (GameObject)o;
					foreach (Component c in go.GetComponentsInChildren<Component> ().ToList ()) {
						c.gameObject.destroyed = true;
						c.destroyed = true;
					}
					go.destroyed = true;
					if (go.transform.parentT != null) {
						go.transform.parentT.children.Remove (go.transform);
					}
				} else if (o is Component && !(o is Transform)) {
					o.destroyed = true;
					((Component)o).gameObject.components.Remove ((Component)o);
				}
			}
			toDestroy.Clear ();
			objects.RemoveAll (g => g.destroyed);
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				Load (scene);
			}
		}

		internal static void LoadLater (string scene, AsyncOperation op)
		{
			pendingScene = scene;
			pendingLoad = op;
		}

		static void Load (string scene)
		{
			// The old scene's behaviours get OnDisable but never OnDestroy, unlike Unity's scene
			// unload.
			foreach (GameObject go in objects.ToList ()) {
				foreach (Behaviour b in go.components.OfType<Behaviour> ().Where (b => b.live)) {
					b.live = false;
					if (b is MonoBehaviour) {
						Messages.Call (b, "OnDisable", null, false);
					}
				}
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			touching.Clear ();
			loadedLevel = Array.IndexOf (Scenes, scene);
			loadedLevelName = scene;
			Log ("scene: " + scene);
			building = true;
			try {
				BuildScene (scene);
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToList ()) {
				Refresh (go);
			}
			if (pendingLoad != null) {
				pendingLoad.isDone = true;
				pendingLoad = null;
			}
		}

		// Sends Awake, OnEnable and OnDisable after a change of activity, as Unity does.
		internal static void Refresh (GameObject root)
		{
			if (building || root == null || root.prefab || !objects.Contains (root)) {
				return;
			}
			List<Behaviour> tree = new List<Behaviour> ();
			Walk (root.transform, tree);
			foreach (Behaviour b in tree) {
				bool active = b.gameObject.activeInHierarchy;
				if (active && !b.awoken) {
					b.awoken = true;
					if (b is MonoBehaviour) {
						Messages.Call (b, "Awake", null, false);
					}
				}
				bool on = active && b.enabled && b.awoken;
				if (on != b.live) {
					b.live = on;
					b.Enabled (on);
					if (b is MonoBehaviour) {
						Messages.Call (b, on ? "OnEnable" : "OnDisable", null, false);
					}
				}
			}
		}

		static void Walk (Transform t, List<Behaviour> found)
		{
			found.AddRange (t.gameObject.components.OfType<Behaviour> ().Where (b => !b.destroyed));
			foreach (Transform c in t.children.ToList ()) {
				Walk (c, found);
			}
		}
	}
}

// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals (this, o) || (o == null && destroyed); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// The type appears by its short name here, while Unity's ToString shows the full name,
		/// such as "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }

		public static Object Instantiate (Object original) { return Cloner.Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone (original, position, rotation); }
		public static void Destroy (Object obj) { Player.QueueDestroy (obj); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool prefab;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) : this (name, true) { }
		internal GameObject (string name, bool register)
		{
			this.name = name;
			Transform t = new Transform ();
			t.go = this;
			components.Add (t);
			if (register) {
				Player.Register (this);
			}
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value) {
				return;
			}
			active = value;
			Player.Refresh (this);
		}

		public T GetComponent<T> () { return components.Where (c => !c.destroyed).OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => !c.destroyed && type.IsInstanceOfType (c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => !c.destroyed && c.GetType ().Name == type); }
		public T[] GetComponents<T> () { return components.Where (c => !c.destroyed).OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (this, found, true);
			return found.ToArray ();
		}
		static void Collect<T> (GameObject go, List<T> found, bool top)
		{
			if (!top && !go.active) {
				return;
			}
			found.AddRange (go.components.Where (c => !c.destroyed).OfType<T> ());
			foreach (Transform child in go.transform.children.ToList ()) {
				Collect (child.gameObject, found, false);
			}
		}

		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.go = this;
			components.Add (c);
			Player.Refresh (this);
			return c;
		}

		public void SendMessage (string method) { SendMessage (method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, object value) { SendMessage (method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) {
				return;
			}
			bool received = false;
			foreach (Component c in components.ToList ()) {
				if (c is MonoBehaviour && !c.destroyed) {
					received |= Messages.Call (c, method, value, true);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + method + " has no receiver!");
			}
		}

		// "a/b" is an active object b whose parent is a; a leading '/' means a root object.
		public static GameObject Find (string path)
		{
			return Player.FindAll (path).FirstOrDefault ();
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for a tag
		/// missing from the project's tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Player.Live ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public override string name { get { return go == null ? base.name : go.name; } set { if (go != null) { go.name = value; } else { base.name = value; } } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public Component GetComponent (Type type) { return go.GetComponent (type); }
		public Component GetComponent (string type) { return go.GetComponent (type); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (); }
		public void SendMessage (string method) { go.SendMessage (method); }
		public void SendMessage (string method, object value) { go.SendMessage (method, value); }
		internal virtual void Tick () { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled != value) {
					isEnabled = value;
					if (go != null) {
						Player.Refresh (go);
					}
				}
			}
		}
		// Engine state: Awake done, Start done, and whether OnEnable was last sent.
		internal bool awoken, started, live;
		internal virtual void Enabled (bool on) { }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent { get { return parentT; } set { SetParent (value, true); } }
		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentT != null) {
				parentT.children.Remove (this);
			}
			parentT = p;
			if (p != null) {
				p.children.Add (this);
			}
			// Only the world position is kept here; Unity's SetParent with worldPositionStays also
			// keeps the world rotation and, as far as it can, the world scale.
			if (worldPositionStays) {
				position = world;
			}
			Player.Refresh (go);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); } }
		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale (parentT.lossyScale, localPosition); }
			set {
				if (parentT == null) {
					localPosition = value;
					return;
				}
				Vector3 v = Quaternion.Inverse (parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
				// A parent of zero scale keeps the local value on that axis.
				localPosition = new Vector3 (s.x == 0 ? localPosition.x : v.x / s.x, s.y == 0 ? localPosition.y : v.y / s.y, s.z == 0 ? localPosition.z : v.z / s.z);
			}
		}
		/// <summary>
		/// Only a direct child's name is matched, while Unity's Transform.Find also takes a path
		/// such as "a/b".
		/// </summary>
		public Transform Find (string n) { return children.FirstOrDefault (c => c.name == n && !c.destroyed); }
		public IEnumerator GetEnumerator () { return children.Where (c => !c.destroyed).ToList ().GetEnumerator (); }
	}

	// Finds and calls script methods by name, private or public, as Unity's messages do.
	internal static class Messages
	{
		static Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo> ();

		internal static MethodInfo Find (Type type, string method)
		{
			string key = type.FullName + ":" + method;
			MethodInfo m;
			if (!cache.TryGetValue (key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType) {
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == method && x.GetParameters ().Length <= 1 && !x.IsGenericMethod)
						.OrderByDescending (x => x.GetParameters ().Length).FirstOrDefault ();
				}
				cache [key] = m;
			}
			return m;
		}

		internal static bool Call (object target, string method, object value, bool passValue)
		{
			MethodInfo m = Find (target.GetType (), method);
			if (m == null) {
				return false;
			}
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = new object[0];
			if (ps.Length == 1) {
				Type pt = ps [0].ParameterType;
				object v = passValue ? value : null;
				if (v != null && !pt.IsInstanceOfType (v) && v is IConvertible) {
					v = Convert.ChangeType (v, pt);
				}
				args = new object[] { v == null && pt.IsValueType ? Activator.CreateInstance (pt) : v };
			}
			try {
				object result = m.Invoke (target, args);
				if (result is IEnumerator && target is MonoBehaviour) {
					((MonoBehaviour)target).StartCoroutine ((IEnumerator)result);
				}
			} catch (TargetInvocationException e) {
				Player.Exception (e.InnerException, target.GetType ().Name + "." + method);
			}
			return true;
		}
	}

	// Instantiate: copies a GameObject tree with its components' fields; references inside the tree
	// point at the copies.
	internal static class Cloner
	{
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (source, map);
			foreach (Object o in map.Values.ToList ()) {
				if (o is Component) {
					Remap (o, map);
				}
			}
			copy.transform.parentT = null;
			copy.name += "(Clone)";
			if (position.HasValue) {
				copy.transform.localPosition = position.Value;
				copy.transform.localRotation = rotation.Value;
			}
			foreach (GameObject g in map.Values.OfType<GameObject> ()) {
				Player.Register (g);
			}
			Player.Refresh (copy);
			return original is Component ? map [original] : copy;
		}

		static GameObject CopyTree (GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name, false);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.components.Clear ();
			map [source] = copy;
			foreach (Component c in source.components) {
				// Every field is copied, private and unserialized ones too, and other
				// reference-type values are shared, while Unity's Instantiate copies only
				// serialized data.
				Component cc = (Component)c.ShallowCopy ();
				if (cc is Behaviour) {
					Behaviour b = (Behaviour)cc;
					b.awoken = b.started = b.live = false;
				}
				copy.components.Add (cc);
				map [c] = cc;
			}
			Transform t = copy.transform;
			t.children = new List<Transform> ();
			foreach (Transform child in source.transform.children) {
				if (!child.destroyed) {
					GameObject cg = CopyTree (child.gameObject, map);
					cg.transform.parentT = t;
					t.children.Add (cg.transform);
				}
			}
			return copy;
		}

		static void Remap (Object target, Dictionary<Object, Object> map)
		{
			for (Type type = target.GetType (); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.Name == "children" || f.Name == "parentT") {
						continue;
					}
					object v = f.GetValue (target);
					if (v is Object) {
						Object mapped;
						if (map.TryGetValue ((Object)v, out mapped)) {
							f.SetValue (target, mapped);
						}
					} else if (v is Array && !v.GetType ().GetElementType ().IsPrimitive) {
						Array a = (Array)((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++) {
							a.SetValue (Map (a.GetValue (i), map), i);
						}
						f.SetValue (target, a);
					} else if (v is IList && v.GetType ().IsGenericType) {
						IList l = (IList)Activator.CreateInstance (v.GetType ());
						foreach (object item in (IList)v) {
							l.Add (Map (item, map));
						}
						f.SetValue (target, l);
					}
				}
			}
		}

		static object Map (object v, Dictionary<Object, Object> map)
		{
			Object mapped;
			return v is Object && map.TryGetValue ((Object)v, out mapped) ? mapped : v;
		}
	}
}

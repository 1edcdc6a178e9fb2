// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass (JNI): a Java class name maps to the
// C# class of the same full name in stubs/Android, reached by reflection.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected Type type;
		object obj;

		internal AndroidJavaObject (Type type, object obj) { this.type = type; this.obj = obj; }

		public void Call (string methodName, params object[] args)
		{
			type.InvokeMember (methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, obj, args);
		}

		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (typeof (AndroidJavaClass).Assembly.GetType (className), null) { }

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return (T)type.InvokeMember (methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
		}

		public void CallStatic (string methodName, params object[] args) { CallStatic<object> (methodName, args); }

		public T GetStatic<T> (string fieldName)
		{
			object value = type.GetField (fieldName).GetValue (null);
			return (T)(object)new AndroidJavaObject (value.GetType (), value);
		}
	}
}

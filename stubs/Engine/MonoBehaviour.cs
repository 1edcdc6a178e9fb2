// Stand-in for Unity's MonoBehaviour, its invokes and coroutines.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float due;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { Player.AddInvoke (this, methodName, time, -1); }
		/// <summary>
		/// A repeat rate of zero or less gives a one-shot invoke in this stub, while Unity rejects
		/// such a rate.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Player.AddInvoke (this, methodName, time, repeatRate); }
		public void CancelInvoke () { Player.CancelInvoke (this, null); }
		public void CancelInvoke (string methodName) { Player.CancelInvoke (this, methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Player.StartCoroutine (this, routine); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			System.Reflection.MethodInfo m = Messages.Find (GetType (), methodName);
			object[] args = m.GetParameters ().Length == 1 ? new object[] { value } : new object[0];
			return StartCoroutine ((IEnumerator)m.Invoke (this, args));
		}
	}
}

// Stand-in for Unity's MonoBehaviour, Coroutine and yield instructions (UnityEngine): coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate
	{
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal int kind, frame, tick;
		internal double until;
		internal bool done;
		internal Coroutine waiter;

		internal Coroutine()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		Engine.Messages messages;

		internal Engine.Messages msgs { get { return messages ?? (messages = Engine.MessagesOf(GetType())); } }

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			IEnumerator routine = m != null ? Engine.Call(this, m, value, false) as IEnumerator : null;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, co => co.method == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, co => true);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time, rate = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			Engine.invokes.ForEach(i => i.cancelled |= i.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.ForEach(i => i.cancelled |= i.owner == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(i => !i.cancelled && i.owner == this && i.method == methodName);
		}
	}
}

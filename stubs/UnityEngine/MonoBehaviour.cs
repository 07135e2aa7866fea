// Stand-in for Unity's engine class UnityEngine.MonoBehaviour: a script. The engine calls its messages
// by name (EngineHost), runs its coroutines and its delayed calls (Invoke).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// A delayed call of Invoke: the method by name once scaled time reaches due.
		internal sealed class DelayedCall
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
		}

		internal static readonly List<DelayedCall> delayedCalls = new List<DelayedCall>();

		internal bool awoken;
		internal bool onEnabled;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Begin(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			var m = EngineHost.FindMethod(GetType(), methodName, 0);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
				return null;
			}
			return Coroutine.Begin(this, EngineHost.Invoke(this, m, null) as IEnumerator, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Coroutine.running)
				if (ReferenceEquals(c.owner, this) && c.methodName == methodName)
					c.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			delayedCalls.Add(new DelayedCall { owner = this, method = methodName, due = EngineHost.time + time });
		}

		// Calls every delayed call that is due, in the order they were asked; a destroyed owner's are dropped.
		internal static void RunDelayedCalls()
		{
			foreach (DelayedCall call in delayedCalls.ToArray())
			{
				if (call.owner.destroyed)
				{
					delayedCalls.Remove(call);
					continue;
				}
				if (EngineHost.time < call.due - EngineHost.TimeEpsilon)
					continue;
				delayedCalls.Remove(call);
				var m = EngineHost.FindMethod(call.owner.GetType(), call.method, 0);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
				else
					EngineHost.Invoke(call.owner, m, null);
			}
		}
	}
}

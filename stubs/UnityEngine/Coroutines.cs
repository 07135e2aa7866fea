// Stand-in for Unity's engine coroutine types (YieldInstruction, Coroutine, WaitForSeconds,
// AsyncOperation) and their scheduler: a routine runs at once up to its first yield, then resumes in
// the frame's coroutine step once what it yielded is over.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A scene load of Application.LoadLevelAdditiveAsync; done when the scene is built.
	public class AsyncOperation : YieldInstruction
	{
		internal bool isDone;
	}

	public class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();

		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		object waitingFor;
		double resumeAt;
		int yieldFrame;

		internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			running.Add(c);
			c.Advance();
			return c;
		}

		void Advance()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				EngineHost.LogException(e);
				more = false;
			}
			if (!more || done)
			{
				Finish();
				return;
			}
			waitingFor = routine.Current;
			yieldFrame = EngineHost.frameCount;
			if (waitingFor is WaitForSeconds w)
				resumeAt = EngineHost.time + w.seconds;
			else if (waitingFor is IEnumerator nested)
				waitingFor = Begin(owner, nested, null);
		}

		void Finish()
		{
			done = true;
			// A routine waiting on this one goes on at once, as in Unity.
			foreach (Coroutine c in running.ToArray())
				if (!c.done && ReferenceEquals(c.waitingFor, this) && Alive(c))
					c.Advance();
		}

		static bool Alive(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				c.done = true;
			return !c.done;
		}

		bool Ready()
		{
			switch (waitingFor)
			{
				case Coroutine other:
					return other.done && EngineHost.frameCount > yieldFrame;
				case WaitForSeconds _:
					return EngineHost.frameCount > yieldFrame && EngineHost.time >= resumeAt - EngineHost.TimeEpsilon;
				case AsyncOperation op:
					return op.isDone && EngineHost.frameCount > yieldFrame;
				default:
					return EngineHost.frameCount > yieldFrame;
			}
		}

		// The frame's coroutine step: each routine whose wait is over goes on to its next yield.
		internal static void RunAll()
		{
			foreach (Coroutine c in running.ToArray())
				if (Alive(c) && c.Ready())
					c.Advance();
			running.RemoveAll(c => c.done);
		}

		// Deactivation or destruction of its object ends every routine of a behaviour.
		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in running)
				if (ReferenceEquals(c.owner, owner))
					c.done = true;
		}
	}
}

// Stand-in for the Unity engine's Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame and
// WaitForFixedUpdate. A coroutine runs at once up to its first yield; the player loop (EngineHost) resumes it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		static readonly List<Coroutine> s_all = new List<Coroutine>();

		internal MonoBehaviour m_owner;
		internal bool m_done;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;          // what the coroutine yielded last
		int m_waitFrame;        // frame in which it yielded
		float m_resumeTime;     // for WaitForSeconds

		Coroutine() { }

		internal static Coroutine _Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { m_owner = owner };
			c.m_stack.Push(routine);
			c._Advance();
			if (!c.m_done) s_all.Add(c);
			return c;
		}

		internal static void _Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_all)
				if (c.m_owner == (object)owner && match(c)) c.m_done = true;
			s_all.RemoveAll(c => c.m_done);
		}

		internal static void _StopOwnedBy(GameObject go)
		{
			foreach (Coroutine c in s_all)
				if (c.m_owner.m_gameObject == go) c.m_done = true;
			s_all.RemoveAll(c => c.m_done);
		}

		internal static void _Reset() { foreach (Coroutine c in s_all) c.m_done = true; s_all.Clear(); }

		// Resumes the coroutines whose wait is over; endOfFrame selects those waiting on WaitForEndOfFrame.
		internal static void _Tick(bool endOfFrame, bool fixedStep)
		{
			foreach (Coroutine c in s_all.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed || c.m_owner.m_gameObject == null || c.m_owner.m_gameObject.m_destroyed) { c.m_done = true; continue; }
				if (c._Ready(endOfFrame, fixedStep)) c._Advance();
			}
			s_all.RemoveAll(c => c.m_done);
		}

		bool _Ready(bool endOfFrame, bool fixedStep)
		{
			object w = m_wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			// A coroutine waiting on WaitForFixedUpdate also resumes in any later frame that runs
			// no fixed step, through the ordinary tick after Update; Unity resumes it only after
			// the next FixedUpdate.
			if (w is WaitForFixedUpdate) return fixedStep || Time.frameCount > m_waitFrame;
			if (fixedStep) return false;
			if (w is WaitForSeconds) return Time.time >= m_resumeTime && Time.frameCount > m_waitFrame;
			if (w is Coroutine) return ((Coroutine)w).m_done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			return Time.frameCount > m_waitFrame;
		}

		void _Advance()
		{
			while (m_stack.Count > 0)
			{
				IEnumerator top = m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e, m_owner);
					m_stack.Clear();
					break;
				}
				if (!moved) { m_stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator) { m_stack.Push((IEnumerator)cur); continue; }
				if (cur is Coroutine && ((Coroutine)cur).m_done) continue;
				m_wait = cur;
				m_waitFrame = Time.frameCount;
				if (cur is WaitForSeconds) m_resumeTime = Time.time + ((WaitForSeconds)cur).m_seconds;
				return;
			}
			m_done = true;
		}
	}

	// Timers of MonoBehaviour.Invoke / InvokeRepeating.
	internal sealed class InvokeTimer
	{
		static readonly List<InvokeTimer> s_all = new List<InvokeTimer>();
		MonoBehaviour m_owner;
		string m_method;
		float m_due, m_rate;
		bool m_dead;

		internal static void _Add(MonoBehaviour owner, string method, float time, float rate)
		{
			s_all.Add(new InvokeTimer { m_owner = owner, m_method = method, m_due = Time.time + time, m_rate = rate });
		}
		internal static void _Cancel(MonoBehaviour owner, string method)
		{
			foreach (InvokeTimer t in s_all)
				if (t.m_owner == (object)owner && (method == null || t.m_method == method)) t.m_dead = true;
			s_all.RemoveAll(t => t.m_dead);
		}
		internal static bool _Has(MonoBehaviour owner, string method)
		{
			return s_all.Exists(t => !t.m_dead && t.m_owner == (object)owner && (method == null || t.m_method == method));
		}
		internal static void _Reset() { s_all.Clear(); }
		internal static void _Tick()
		{
			foreach (InvokeTimer t in s_all.ToArray())
			{
				if (t.m_dead) continue;
				if (t.m_owner.m_destroyed) { t.m_dead = true; continue; }
				if (Time.time < t.m_due) continue;
				if (t.m_rate < 0f) t.m_dead = true;
				else t.m_due = t.m_rate > 0f ? t.m_due + t.m_rate : Time.time + 1e-6f;
				if (!Messages.Call(t.m_owner, t.m_method))
					Debug.LogError("Trying to Invoke method: " + t.m_owner.GetType().Name + "." + t.m_method + " couldn't be called.");
			}
			s_all.RemoveAll(t => t.m_dead);
		}
	}
}

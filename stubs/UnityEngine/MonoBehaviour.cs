// Stand-in for the Unity engine's MonoBehaviour: the base of scripts; coroutines and Invoke timers run by the player loop (EngineHost).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException("routine");
			if (m_gameObject == null || !m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutine._Start(this, routine);
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null ? 1 : 0) ?? Messages.Find(GetType(), methodName, 0);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null) as IEnumerator;
			if (e == null) return null;
			return StartCoroutine(e);
		}
		public void StopAllCoroutines() { Coroutine._Stop(this, c => true); }

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { InvokeTimer._Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { InvokeTimer._Add(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { InvokeTimer._Cancel(this, methodName); }
		public bool IsInvoking(string methodName) { return InvokeTimer._Has(this, methodName); }
	}
}

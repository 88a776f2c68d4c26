// Part of the Unity engine stand-in: calls script methods by name through reflection (non-public ones too),
// as Unity does for its messages (Awake, Update, SendMessage ...). Exceptions are logged, not thrown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();

		// The most derived instance method of that name with that many parameters, or null.
		internal static MethodInfo Find(Type type, string name, int paramCount)
		{
			var key = (type, name, paramCount);
			MethodInfo res;
			if (s_cache.TryGetValue(key, out res)) return res;
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsGenericMethodDefinition) { res = m; break; }
				if (res != null) break;
			}
			s_cache[key] = res;
			return res;
		}

		// Calls a parameterless message on one component; an IEnumerator result (e.g. Start) runs as a coroutine.
		internal static bool Call(Component c, string name)
		{
			MethodInfo m = Find(c.GetType(), name, 0);
			if (m == null) return false;
			_invoke(c, m, null);
			return true;
		}

		// SendMessage to every script on the object; true when some script had the method.
		internal static bool Send(GameObject go, string name, object value, bool hasArg)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_destroyed) continue;
				MethodInfo m0 = Find(c.GetType(), name, 0), m1 = Find(c.GetType(), name, 1);
				MethodInfo m = null;
				object[] args = null;
				if (m1 != null)
				{
					Type pt = m1.GetParameters()[0].ParameterType;
					bool fits = value != null ? pt.IsInstanceOfType(value) : (hasArg && !pt.IsValueType);
					if (fits && (value != null || m0 == null)) { m = m1; args = new object[] { value }; }
				}
				if (m == null) m = m0;
				if (m == null)
				{
					if (m1 != null)
						Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": the argument does not fit.");
					continue;
				}
				found = true;
				_invoke(c, m, args);
			}
			return found;
		}

		static void _invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(c, args);
				IEnumerator e = r as IEnumerator;
				MonoBehaviour mb = c as MonoBehaviour;
				if (e != null && mb != null && mb.gameObject != null && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, c); }
		}
	}
}

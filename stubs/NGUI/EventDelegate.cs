// Stand-in for NGUI's EventDelegate: a callback kept in a list (UIButton.onClick, UITweener.onFinished ...),
// given either as a C# delegate or as a script and the name of its method (parameters get default values).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;

	Callback m_callback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { m_callback = call; }

	public bool isValid
	{
		get { return m_callback != null || (target != null && !string.IsNullOrEmpty(methodName)); }
	}

	// Runs the callback; false when there is nothing to run.
	public bool Execute()
	{
		if (m_callback != null)
		{
			m_callback();
			return true;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			// the parameterless method, else one with parameters, which get their default values as NGUI passes unset ones
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			MethodInfo m = t.GetMethod(methodName, flags, null, System.Type.EmptyTypes, null)
				?? System.Array.Find(t.GetMethods(flags), x => x.Name == methodName);
			if (m == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) if (ps[i].ParameterType.IsValueType) args[i] = System.Activator.CreateInstance(ps[i].ParameterType);
			m.Invoke(target, args);
			return true;
		}
		return false;
	}

	// Runs every callback of the list (a copy, so callbacks may change the list).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list == null) return false;
		foreach (EventDelegate del in list)
			if (del != null && del.isValid) return true;
		return false;
	}

	// Replaces the list's callbacks with this one.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		Set(list, del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}
}

// Stand-in for the iTween plug-in: each tween is an iTween component added to the target that moves or
// scales it over the following frames (Time.deltaTime), eased by "easetype", after "delay" seconds, for
// "time" seconds, repeated by "looptype". At the end it sends the "oncomplete" message (with
// "oncompleteparams") to "oncompletetarget" or the target, and removes itself.
// Keys read: position, scale, amount, x, y, z, time, delay, easetype, looptype, islocal, oncomplete,
// oncompletetarget, oncompleteparams. A new move (or scale) tween replaces the target's running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutCubic, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Punch }

	Kind m_kind;
	bool m_local;
	Vector3 m_from, m_to;
	float m_time = 1f, m_delay, m_elapsed;
	float m_direction = 1f, m_percent;
	EaseType m_ease = EaseType.easeOutCubic;
	LoopType m_loop = LoopType.none;
	Hashtable m_args;

	// A Hashtable from key, value pairs.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { _move(target, args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { _move(target, args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { _scale(target, args, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { _scale(target, args, true); }
	public static void ScaleFrom(GameObject target, Vector3 scale, float time) { ScaleFrom(target, Hash("scale", scale, "time", time)); }

	// Shakes the scale by up to `amount` around its current value, dying away over `time`.
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Hashtable args = Hash("amount", amount, "time", time);
		iTween t = _add(target, Kind.Punch, args);
		t.m_from = target.transform.localScale;
		t.m_to = amount;
	}

	// Removes every tween running on the target.
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) t._remove();
	}

	static void _move(GameObject target, Hashtable args, bool from)
	{
		bool local = args.ContainsKey("islocal") && Convert.ToBoolean(args["islocal"]);
		Transform tr = target.transform;
		Vector3 now = local ? tr.localPosition : tr.position;
		Vector3 other = _vector(args, "position", now);
		iTween t = _add(target, Kind.Move, args);
		t.m_local = local;
		t.m_from = from ? other : now;
		t.m_to = from ? now : other;
		if (from) t._apply(t.m_from);
	}

	static void _scale(GameObject target, Hashtable args, bool from)
	{
		Vector3 now = target.transform.localScale;
		Vector3 other = _vector(args, "scale", now);
		iTween t = _add(target, Kind.Scale, args);
		t.m_from = from ? other : now;
		t.m_to = from ? now : other;
		if (from) t._apply(t.m_from);
	}

	// The vector under key (a Vector3, or a Transform's position / scale), with x/y/z keys replacing parts.
	static Vector3 _vector(Hashtable args, string key, Vector3 current)
	{
		Vector3 v = current;
		if (args.ContainsKey(key))
		{
			object o = args[key];
			if (o is Transform) v = key == "scale" ? ((Transform)o).localScale : ((Transform)o).position;
			else v = (Vector3)o;
		}
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static iTween _add(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.m_kind == kind) old._remove();
		iTween t = target.AddComponent<iTween>();
		t.m_kind = kind;
		t.m_args = args;
		if (args.ContainsKey("time")) t.m_time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) t.m_delay = Convert.ToSingle(args["delay"]);
		if (args.ContainsKey("easetype")) t.m_ease = (EaseType)args["easetype"];
		if (args.ContainsKey("looptype")) t.m_loop = (LoopType)args["looptype"];
		if (kind == Kind.Punch) t.m_ease = EaseType.linear;
		return t;
	}

	void _remove()
	{
		m_kind = (Kind)(-1);
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (m_delay > 0f)
		{
			m_delay -= dt;
			if (m_delay > 0f) return;
			dt = -m_delay;
		}
		m_elapsed += dt;
		m_percent = Mathf.Clamp01(m_time > 0f ? m_elapsed / m_time : 1f);
		float p = m_direction > 0f ? m_percent : 1f - m_percent;
		_sample(p);
		if (m_percent < 1f) return;
		if (m_loop == LoopType.loop) { m_elapsed = 0f; return; }
		if (m_loop == LoopType.pingPong) { m_elapsed = 0f; m_direction = -m_direction; return; }
		_remove();
		_complete();
	}

	void _sample(float p)
	{
		if (m_kind == Kind.Punch)
		{
			// a sine shake that dies away and ends where it began
			float wave = Mathf.Sin(p * Mathf.PI * 4f) * (1f - p);
			transform.localScale = m_from + m_to * wave;
			return;
		}
		float e = p >= 1f ? 1f : _ease(m_ease, p);
		_apply(m_from + (m_to - m_from) * e);
	}

	void _apply(Vector3 v)
	{
		if (m_kind == Kind.Scale) transform.localScale = v;
		else if (m_local) transform.localPosition = v;
		else transform.position = v;
	}

	static float _ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.spring: return 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Exp(-6f * t);
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeOutBack:
				{
					const float s = 1.70158f;
					float u = t - 1f;
					return 1f + (s + 1f) * u * u * u + s * u * u;
				}
			default: return t;
		}
	}

	void _complete()
	{
		if (!m_args.ContainsKey("oncomplete")) return;
		GameObject receiver = m_args.ContainsKey("oncompletetarget") ? m_args["oncompletetarget"] as GameObject : gameObject;
		if (receiver == null) return;
		string method = (string)m_args["oncomplete"];
		if (m_args.ContainsKey("oncompleteparams"))
			receiver.SendMessage(method, m_args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}

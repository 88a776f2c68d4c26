// Stand-in for NGUI's UITweener: base of the tweens. Once enabled it waits `delay` seconds, then moves
// tweenFactor from 0 to 1 (or back, when played in reverse) over `duration` seconds, one step each Update,
// and hands the eased factor to OnUpdate. A Once tween disables itself at the end and runs onFinished
// (callbacks set during that run replace the list); Loop starts over and PingPong turns round at each end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool m_started;
	float m_startTime;
	float m_factor;
	float m_direction = 1f;
	float m_time;

	public float tweenFactor { get { return m_factor; } set { m_factor = Mathf.Clamp01(value); } }
	public float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * m_direction; } }

	protected virtual void Start() { Update(); }

	protected virtual void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!m_started)
		{
			m_started = true;
			m_time = 0f;
			m_startTime = delay;
			delta = 0f;
		}
		m_time += delta;
		if (m_time < m_startTime) return;
		m_factor += amountPerDelta * delta;
		if (style == Style.Loop)
		{
			if (m_factor > 1f) m_factor -= Mathf.Floor(m_factor);
			else if (m_factor < 0f) m_factor += Mathf.Ceil(-m_factor);
		}
		else if (style == Style.PingPong)
		{
			if (m_factor > 1f) { m_factor = 1f - (m_factor - 1f); m_direction = -1f; }
			else if (m_factor < 0f) { m_factor = -m_factor; m_direction = 1f; }
		}
		if (style == Style.Once && (duration == 0f || m_factor > 1f || m_factor < 0f))
		{
			m_factor = Mathf.Clamp01(m_factor);
			Sample(m_factor, true);
			enabled = false;
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onFinished);
				current = null;
			}
		}
		else Sample(m_factor, false);
	}

	// Eases the factor by `method` and applies it.
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		OnUpdate(val, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	// Plays from the current factor in the given direction.
	public void Play(bool forward)
	{
		m_direction = forward ? 1f : -1f;
		enabled = true;
		Update();
	}

	// Back to the start of the current direction, waiting for the delay again.
	public void ResetToBeginning()
	{
		m_started = false;
		m_factor = m_direction < 0f ? 1f : 0f;
		Sample(m_factor, false);
	}

	// Adds (or reuses) a tween of type T on the object and plays it forward from the beginning.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.m_started = false;
		comp.duration = duration;
		comp.m_factor = 0f;
		comp.m_direction = 1f;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}

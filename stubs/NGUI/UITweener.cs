// Stand-in for NGUI's UITweener: base of the tweens. Once enabled it waits `delay` seconds, then moves
// its factor from 0 to 1 (or back, when played in reverse) over `duration` seconds, one step each Update,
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
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool m_started;
	float m_startTime;
	float m_factor;
	float m_direction = 1f;
	float m_time;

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

	public void PlayReverse() { Play(false); }

	// Plays from the current factor in the given direction.
	public void Play(bool forward)
	{
		m_direction = forward ? 1f : -1f;
		enabled = true;
		Update();
	}
}

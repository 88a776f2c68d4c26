// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget or panel on its object from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect m_rect;

	public float value
	{
		get { _find(); return m_rect != null ? m_rect.alpha : 1f; }
		set { _find(); if (m_rect != null) m_rect.alpha = value; }
	}

	void _find()
	{
		if (m_rect == null) m_rect = GetComponent<UIRect>();
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

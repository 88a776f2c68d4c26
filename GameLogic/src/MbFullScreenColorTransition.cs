/*
 * Drives one NGUI widget's alpha from Update. SetToWhite shows the widget opaque and starts a hold
 * timer, and FadeFromWhite cancels the hold and sets a fade rate. If the hold runs out with no
 * fade requested, a one-second fade starts. When alpha reaches 0 the widget is hidden.
 */
using UnityEngine;

// 全屏白色遮罩: SetToWhite 立即变白 (最多保持 maxTime 秒), FadeFromWhite 在 duration 秒内淡出
public class MbFullScreenColorTransition : CMonoSingleton<MbFullScreenColorTransition>
{
	public UIWidget m_Widget;			// 全屏的 UITexture/UISprite; 为空时在 2D UI 根下创建

	private float m_holdTime = 0f;		// 变白后剩余的保持时间
	private float m_fadeSpeed = 0f;		// 每秒减少的 alpha

	public void SetToWhite(float maxTime)
	{
		UIWidget widget = _getWidget();
		if (widget == null)
			return;

		widget.color = Color.white;
		widget.alpha = 1f;
		NGUITools.SetActive(widget.gameObject, true);
		m_holdTime = maxTime;
		m_fadeSpeed = 0f;
	}

	public void FadeFromWhite(float duration)
	{
		UIWidget widget = _getWidget();
		if (widget == null)
			return;

		m_holdTime = 0f;
		// E.g. 0.5 s gives 2 alpha per second, and a zero or negative duration fades out on the
		// next frame.
		m_fadeSpeed = duration > 0f ? 1f / duration : float.MaxValue;
	}

	void Update()
	{
		// While the widget is hidden, all timing pauses, so hold and fade resume only once it is
		// shown again.
		if (m_Widget == null || !m_Widget.gameObject.activeSelf)
			return;

		if (m_holdTime > 0f)
		{
			m_holdTime -= Time.deltaTime;
			if (m_holdTime <= 0f && m_fadeSpeed <= 0f)
			{
				m_fadeSpeed = 1f;	// 超时自动淡出
			}
			return;
		}

		if (m_fadeSpeed > 0f)
		{
			float alpha = Mathf.MoveTowards(m_Widget.alpha, 0f, m_fadeSpeed * Time.deltaTime);
			m_Widget.alpha = alpha;
			if (alpha <= 0f)
			{
				m_fadeSpeed = 0f;
				NGUITools.SetActive(m_Widget.gameObject, false);
			}
		}
	}

	UIWidget _getWidget()
	{
		if (m_Widget == null && MbUIManager.MInstance != null && MbUIManager.MInstance.UIRoot2D != null)
		{
			GameObject go = new GameObject("FullScreenColor");
			go.transform.parent = MbUIManager.MInstance.UIRoot2D.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.layer = MbUIManager.MInstance.UIRoot2D.layer;

			UITexture tex = go.AddComponent<UITexture>();
			tex.width = Screen.width;
			tex.height = Screen.height;
			tex.depth = 10000;
			m_Widget = tex;
		}
		return m_Widget;
	}
}

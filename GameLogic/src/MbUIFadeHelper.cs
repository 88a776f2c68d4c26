/*
 * Moves the alpha of the chosen panels toward a target by 1/duration per second, so a full fade
 * from 1 to 0 lasts duration seconds.
 */
using UnityEngine;

// 挂在 2D UI 根上: 角色移动时淡出主界面, 停下时淡入
public class MbUIFadeHelper : MonoBehaviour
{
	public UIPanel[] m_FadePanels;		// 要淡入淡出的面板; 为空时取根下的主界面

	private float m_targetAlpha = 1f;
	private float m_speed = 0f;

	public void FadeOutUI(float duration)
	{
		_fadeTo(0f, duration);
	}

	public void FadeInUI(float duration)
	{
		_fadeTo(1f, duration);
	}

	void _fadeTo(float alpha, float duration)
	{
		m_targetAlpha = alpha;
		// Duration 0.5 gives speed 2; zero or less gives float.MaxValue, so the next Update jumps
		// to the target.
		m_speed = duration > 0f ? 1f / duration : float.MaxValue;
	}

	void Update()
	{
		// Until a lobby panel exists under this object, Update does nothing.
		if (m_FadePanels == null || m_FadePanels.Length == 0)
		{
			MbMUILobbyMain lobbyMain = GetComponentInChildren<MbMUILobbyMain>();
			UIPanel lobbyPanel = lobbyMain != null ? lobbyMain.GetComponent<UIPanel>() : null;
			if (lobbyPanel == null)
				return;
			m_FadePanels = new UIPanel[] { lobbyPanel };
		}

		foreach (UIPanel panel in m_FadePanels)
		{
			if (panel != null)
			{
				panel.alpha = Mathf.MoveTowards(panel.alpha, m_targetAlpha, m_speed * Time.deltaTime);
			}
		}
	}
}

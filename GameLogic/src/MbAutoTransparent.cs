/*
 * Fades each material of this object's own renderers toward m_TargetAlpha while BeTransparent
 * keeps being called, and back to opaque once the calls stop. It then destroys itself, and
 * OnDestroy restores the colors saved in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

// 遮挡相机的物体: 每帧调用 BeTransparent 时逐渐变透明, 不再调用后恢复并移除自身
// 存在期间该物体不可点击 (见 CGlobalConfig.IsClickFunctionObject)
public class MbAutoTransparent : MonoBehaviour
{
	public float m_TargetAlpha = 0.3f;
	public float m_FadeSpeed = 3.0f;		// 每秒 alpha 变化
	public float m_KeepTime = 0.1f;			// 多久没调用算作不再遮挡

	private List<Material> m_materials = new List<Material>();
	private List<Color> m_originalColors = new List<Color>();
	private float m_alpha = 1f;
	private float m_lastCallTime = 0f;

	void Awake()
	{
		Renderer[] renderers = GetComponents<Renderer>();
		foreach (Renderer r in renderers)
		{
			foreach (Material mat in r.materials)
			{
				m_materials.Add(mat);
				m_originalColors.Add(mat.color);
			}
		}
	}

	public void BeTransparent()
	{
		m_lastCallTime = Time.time;
	}

	void Update()
	{
		// m_lastCallTime starts at 0. A component added without a BeTransparent call before its
		// first Update normally finds itself not occluding at full alpha, and removes itself.
		bool occluding = Time.time - m_lastCallTime <= m_KeepTime;
		m_alpha = Mathf.MoveTowards(m_alpha, occluding ? m_TargetAlpha : 1f, m_FadeSpeed * Time.deltaTime);
		_applyAlpha(m_alpha);

		if (!occluding && m_alpha >= 1f)
		{
			Destroy(this);
		}
	}

	void OnDestroy()
	{
		for (int i = 0; i < m_materials.Count; ++i)
		{
			if (m_materials[i] != null)
				m_materials[i].color = m_originalColors[i];
		}
	}

	void _applyAlpha(float alpha)
	{
		for (int i = 0; i < m_materials.Count; ++i)
		{
			Color c = m_originalColors[i];
			// Alpha scales the saved alpha rather than replacing it, e.g. 0.8 × 0.3 = 0.24.
			c.a = c.a * alpha;
			m_materials[i].color = c;
		}
	}
}

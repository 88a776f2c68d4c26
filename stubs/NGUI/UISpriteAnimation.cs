// Stand-in for NGUI's UISpriteAnimation: plays the sprites of the atlas whose names start with its prefix
// on the UISprite of its object, framesPerSecond a second.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;

	List<string> m_names = new List<string>();
	float m_delta;
	int m_index;

	public int frames { get { _rebuild(); return m_names.Count; } }
	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	void _rebuild()
	{
		m_names.Clear();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null || sprite.atlas == null) return;
		foreach (string n in sprite.atlas.spriteNames)
			if (string.IsNullOrEmpty(mPrefix) || n.StartsWith(mPrefix)) m_names.Add(n);
		m_names.Sort();
	}

	void Update()
	{
		if (mFPS <= 0) return;
		_rebuild();
		if (m_names.Count < 2) return;
		m_delta += Time.deltaTime;
		float rate = 1f / mFPS;
		while (m_delta >= rate)
		{
			m_delta -= rate;
			if (++m_index >= m_names.Count)
			{
				if (!mLoop) { m_index = m_names.Count - 1; enabled = false; break; }
				m_index = 0;
			}
			GetComponent<UISprite>().spriteName = m_names[m_index];
		}
	}
}

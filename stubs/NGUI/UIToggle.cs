// Stand-in for NGUI's UIToggle: a checkbox or radio button. OnClick flips value; in a group (group != 0)
// switching one on switches the others off. onChange runs on every change, with UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool m_isActive;
	bool m_started;

	public bool value
	{
		get { return m_started ? m_isActive : startsActive; }
		set
		{
			if (!m_started) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) _set(value);
		}
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		m_started = true;
		m_isActive = !startsActive;
		_set(startsActive);
	}

	void OnClick() { if (enabled) value = !value; }

	void _set(bool state)
	{
		if (m_isActive == state) return;
		if (state && group != 0)
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group)
				{
					if (t.m_started) t._set(false);
					else t.startsActive = false;
				}
		m_isActive = state;
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

// Stand-in for NGUI's UITextList: keeps the last paragraphs added and shows them in its UILabel.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 50;

	List<string> m_paragraphs = new List<string>();

	public void Add(string text)
	{
		m_paragraphs.Add(text);
		while (m_paragraphs.Count > paragraphHistory && m_paragraphs.Count > 0) m_paragraphs.RemoveAt(0);
		_show();
	}

	void _show()
	{
		UILabel label = textLabel != null ? textLabel : GetComponent<UILabel>();
		if (label != null) label.text = string.Join("\n", m_paragraphs);
	}
}

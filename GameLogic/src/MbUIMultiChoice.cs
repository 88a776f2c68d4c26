/*
 * Runs a dialog box that pages through text and then offers up to four clickable choices. It
 * reports the picked index, or the end of the dialog, to the handler set through OperateHandler.
 * SetUIContent splits the text into pages held in the operation record, and each click on the text
 * box drops the front page and redraws. Awake finds missing widget references by child path, and
 * Start tags each choice label with its index and hooks up the click callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class MbUIMultiChoice : MonoBehaviour
{
	public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);
	private CbOperateHandler m_cbOperateHandler;
	public CbOperateHandler OperateHandler
	{
		get { return m_cbOperateHandler; }
		set { m_cbOperateHandler = value; }
	}

	public class CUIContent
	{
		public string m_text;
		public List<string> m_listChoiceText = new List<string>();
	}
	private CUIContent m_uiContent;

	public enum EOperate
	{
		EO_INVALID,
		EO_CHOOSE,
		EO_DIALOGEND,
		EO_CANCEL,
	}
	public class CCBParam : UnityEngine.Object
	{
		public int Index = -1;
	}
	private CCBParam m_cbParam = new CCBParam();

	public class COPRecord
	{
		public List<string> pages = new List<string>();
	}
	private COPRecord m_opRecord = new COPRecord();

	public UILabel m_LblText;
	public UIGrid m_GrdChoiceRoot;
	public UILabel[] m_LblChoiceList;

	public UISprite m_SprChoiceBg;

	public GameObject m_ObjTextBox;
	public GameObject m_ObjChoiceBox;

	public static readonly int MAX_CHOICE_COUNT			= 4;
	public static readonly int MAX_PAGE_CHARS			= 130;
	public static readonly string PAGE_BREAKS			= "[p]";

	void Awake()
	{
		if (m_LblText == null)
		{
			m_LblText = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "LabelText");
		}
		
		if (m_GrdChoiceRoot == null)
		{
			m_GrdChoiceRoot = CObjectHelper.FindChildComponentByPath<UIGrid>(gameObject, "SpriteTexBox/PanelChoiceBox/GridChoice");
		}

		if (m_SprChoiceBg == null)
		{
			m_SprChoiceBg = CObjectHelper.FindChildComponentByPath<UISprite>(gameObject, "SpriteTexBox/PanelChoiceBox/SprteBg");
		}

		if (m_ObjTextBox == null)
		{
			m_ObjTextBox = CObjectHelper.FindChildObjByPath(gameObject, "SpriteTexBox");
		}
		if (m_ObjChoiceBox == null)
		{
			m_ObjChoiceBox = CObjectHelper.FindChildObjByPath(gameObject, "SpriteTexBox/PanelChoiceBox");
		}

		// When no labels are assigned, LabelChoice1 to LabelChoice4 are looked up under the grid,
		// so the grid must be found first.
		if (m_LblChoiceList == null || m_LblChoiceList.Length == 0)
		{
			m_LblChoiceList = new UILabel[MAX_CHOICE_COUNT];
			for (int i = 1; i <= MAX_CHOICE_COUNT; i++)
			{
				m_LblChoiceList[i - 1] = CObjectHelper.FindChildComponentByPath<UILabel>(m_GrdChoiceRoot.gameObject, "LabelChoice" + i);
			}
		}
	}

	// Use this for initialization
	void Start()
	{
		if (m_ObjTextBox != null)
		{
			UIEventListener.Get(m_ObjTextBox).onClick = _onBtnTextBoxClick;
		}

		if (m_LblChoiceList != null)
		{
			for (int i = 0; i < m_LblChoiceList.Length; i++)
			{
				UILabel choiceItem = m_LblChoiceList[i];
				if (choiceItem != null)
				{
					var tag = choiceItem.gameObject.GetComponent<MbUITag>();
					// An existing tag keeps its value; only a newly added tag gets the label's
					// array index.
					if (tag == null)
					{
						tag = choiceItem.gameObject.AddComponent<MbUITag>();
						tag.UITag = i.ToString();
					}

					UIEventListener.Get(choiceItem.gameObject).onClick = _onBtnChoiceClick;
				}
			}
		}
	}

	public void SetUIContent(CUIContent uiContent)
	{
		m_uiContent = uiContent;

		_splitPages(m_uiContent.m_text);
		_setUIContent();
	}

	private void _setUIContent()
	{
		if (m_opRecord.pages.Count == 0)
			return;

		if (m_LblText != null)
		{
			NGUITools.SetActive(m_LblText.gameObject, false);
			m_LblText.text = m_opRecord.pages[0].ToString();
			NGUITools.SetActive(m_LblText.gameObject, true);
		}
		
		// The choice box is shown only when a single page remains; earlier pages hide it.
		if (m_opRecord.pages.Count == 1)
		{
			if (m_uiContent.m_listChoiceText == null || m_uiContent.m_listChoiceText.Count == 0)
			{
				if (m_ObjChoiceBox != null)
				{
					NGUITools.SetActive(m_ObjChoiceBox, false);
				}
				return;
			}
			else
			{
				if (m_ObjChoiceBox != null)
				{
					NGUITools.SetActive(m_ObjChoiceBox, true);
				}
			}

			if (m_LblChoiceList != null)
			{
				for (int i = 0; i < m_LblChoiceList.Length; i++)
				{
					if (i < m_uiContent.m_listChoiceText.Count)
					{
						if (m_LblChoiceList[i] != null)
						{
							m_LblChoiceList[i].text = m_uiContent.m_listChoiceText[i].ToString();
							// Labels get a [u] underline prefix unless they already contain one.
							if (!m_LblChoiceList[i].text.Contains("[u]"))
							{
								m_LblChoiceList[i].text = "[u]" + m_LblChoiceList[i].text;
							}
							m_LblChoiceList[i].gameObject.SetActive(true);
						}
					}
					else
					{
						if (m_LblChoiceList[i] != null)
						{
							m_LblChoiceList[i].gameObject.SetActive(false);
						}
					}
				}
			}

			if (m_SprChoiceBg != null)
			{
				int W = 210;
				int H = 30;

				// The background height is 30 per choice plus 14, with a minimum of 30. For
				// example, three choices give a 210 by 104 background.
				H = m_uiContent.m_listChoiceText.Count * 30 + 14;
				if (H < 30)
				{
					H = 30;
				}
				m_SprChoiceBg.SetDimensions(W, H);
			}

			if (m_GrdChoiceRoot != null)
			{
				m_GrdChoiceRoot.repositionNow = true;
			}
		}
		else
		{
			if (m_ObjChoiceBox != null)
			{
				NGUITools.SetActive(m_ObjChoiceBox, false);
			}
		}
	}

	private void _splitPages(string text)
	{
		m_opRecord.pages.Clear();
		if (MAX_PAGE_CHARS == 0)
		{
			m_opRecord.pages.Add(text);
			return;
		}

		// The text is first cut at each [p] marker, and each piece is then cut further by size.
		string[] splitPages = text.Split(new string [] { PAGE_BREAKS }, StringSplitOptions.None);
		foreach (string page in splitPages)
		{
			int begin = 0;
			int end = 0;
			string pText = string.Empty;
			while (begin < page.Length)
			{
				// Grows the slice one character at a time until its byte count in the default
				// encoding reaches the limit. The slice that reaches the limit keeps its last
				// character, and the next page starts after it. With a single-byte encoding, a
				// 300-character piece gives pages of 130, 130 and 40, and an empty piece adds no
				// page.
				for (end = begin; end < page.Length; end++)
				{
					pText = page.Substring(begin, end - begin + 1);
					if (Encoding.Default.GetBytes(pText).Length >= MAX_PAGE_CHARS)
					{
						break;
					}
				}
				begin = end + 1;
				m_opRecord.pages.Add(pText);
				Debug.Log(pText);
			}
		}
	}

	// CallBack And 

	void _onBtnTextBoxClick(GameObject target)
	{
		if (m_opRecord.pages.Count > 0)
		{
			// The front page is the one shown, so removing it and redrawing shows the next one.
			// After the last page is removed, its text stays on screen and the list is empty.
			m_opRecord.pages.RemoveAt(0);
			if (m_opRecord.pages.Count > 0)
			{
				_setUIContent();
				return;
			}
		}
		
		// The dialog ends only when there are no choices; when there are choices, one of them must
		// be picked instead.
		if (m_uiContent.m_listChoiceText == null || m_uiContent.m_listChoiceText.Count == 0)
		{
			if (m_cbOperateHandler != null)
			{
				m_cbParam.Index = -1;
				m_cbOperateHandler.Invoke(target, EOperate.EO_DIALOGEND, m_cbParam);
				return;
			}
		}
	}

	void _onBtnChoiceClick(GameObject target)
	{
		var choiceTag = target.GetComponent<MbUITag>();
		if (choiceTag != null)
		{
			// The tag string is parsed as the choice index, and the same parameter object is
			// reused for every callback.
			int choiceIndex = System.Convert.ToInt32(choiceTag.UITag);
			m_cbParam.Index = choiceIndex;
			if (m_cbOperateHandler != null)
			{
				m_cbOperateHandler.Invoke(target, EOperate.EO_CHOOSE, m_cbParam);
				return;
			}
		}
	}
}

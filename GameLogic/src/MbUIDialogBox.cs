/*
 * Backs two lazily created prompt boxes. Each static getter loads its prefab under the 2D UI root
 * through MbUIManager on first access and hides it at once. ShowDialog stores the callback, fills
 * the labels, hides buttons with empty text and opens the panel; a button click closes the panel
 * and then calls the stored callback once.
 */
using UnityEngine;
using System;

// 通用提示框: Dialog1 (MUI_DialogBox01) 与 Dialog2 (MUI_DialogBox02)
// 显示标题/内容/按钮文字, 点按钮1回调 true, 按钮2回调 false, 并关闭
public class MbUIDialogBox : MonoBehaviour
{
	public struct SDialogParam
	{
		public string title;
		public string msg;
		public string btn1;
		public string btn2;
	}

	public UILabel m_LblTitle;
	public UILabel m_LblMsg;
	public GameObject m_ObjBtn1;
	public GameObject m_ObjBtn2;
	public UILabel m_LblBtn1;
	public UILabel m_LblBtn2;

	private Action<bool> m_callback = null;

	private static MbUIDialogBox ms_dialog1 = null;
	private static MbUIDialogBox ms_dialog2 = null;

	public static MbUIDialogBox Dialog1
	{
		get
		{
			// If loading fails the field stays null, so the next access retries and callers can
			// get null.
			if (ms_dialog1 == null)
				ms_dialog1 = _load(CPrefabFile.MUI_DialogBox01);
			return ms_dialog1;
		}
	}

	public static MbUIDialogBox Dialog2
	{
		get
		{
			if (ms_dialog2 == null)
				ms_dialog2 = _load(CPrefabFile.MUI_DialogBox02);
			return ms_dialog2;
		}
	}

	static MbUIDialogBox _load(string path)
	{
		if (MbUIManager.MInstance == null)
			return null;

		GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.UIRoot2D, path);
		if (go == null)
			return null;

		MbUIDialogBox box = go.GetComponent<MbUIDialogBox>();
		// Kept hidden until ShowDialog opens it.
		if (box != null)
			MbUIManager.MInstance.DeactiveUIPanel(go);
		return box;
	}

	void Awake()
	{
		if (m_ObjBtn1 != null)
			UIEventListener.Get(m_ObjBtn1).onClick = _onClickBtn1;
		if (m_ObjBtn2 != null)
			UIEventListener.Get(m_ObjBtn2).onClick = _onClickBtn2;
	}

	public void ShowDialog(SDialogParam param, Action<bool> cb = null)
	{
		// A new ShowDialog before any click replaces the earlier callback, which then never fires.
		m_callback = cb;

		if (m_LblTitle != null)
			m_LblTitle.text = param.title;
		if (m_LblMsg != null)
			m_LblMsg.text = param.msg;
		if (m_LblBtn1 != null)
			m_LblBtn1.text = param.btn1;
		if (m_LblBtn2 != null)
			m_LblBtn2.text = param.btn2;
		// 按钮文字为空时隐藏按钮
		if (m_ObjBtn1 != null)
			NGUITools.SetActive(m_ObjBtn1, !string.IsNullOrEmpty(param.btn1));
		if (m_ObjBtn2 != null)
			NGUITools.SetActive(m_ObjBtn2, !string.IsNullOrEmpty(param.btn2));

		MbUIManager.MInstance.ActiveUIPanel(gameObject, false);
	}

	void _onClickBtn1(GameObject go)
	{
		_close(true);
	}

	void _onClickBtn2(GameObject go)
	{
		_close(false);
	}

	void _close(bool result)
	{
		MbUIManager.MInstance.DeactiveUIPanel(gameObject);

		// Cleared before the call, so a callback that opens the box again keeps its new callback.
		Action<bool> cb = m_callback;
		m_callback = null;
		if (cb != null)
			cb(result);
	}
}

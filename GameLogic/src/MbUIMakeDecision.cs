/*
 * Shows a confirm and cancel button pair and keeps each button's enabled state in step with a
 * content object. Clicks are reported to the handler set through OperateHandler. SetUIContent must
 * run before the enable properties are read or written, because they use the stored content.
 * UpdatePosition keeps the panel over a world point.
 */
using UnityEngine;

public class MbUIMakeDecision : MonoBehaviour
{
	public delegate void CbOperateHandler(GameObject target, EOperate eOperate, Object param);
	private CbOperateHandler m_cbOperateHandler;
	public CbOperateHandler OperateHandler
	{
		get { return m_cbOperateHandler; }
		set { m_cbOperateHandler = value; }
	}

	public class CUIContent
	{
		public bool isConfirmEnable = true;
		public bool isCancelEnable = true;
	}
	private CUIContent m_uiContent;

	public enum EOperate
	{
		EO_INVALID,
		EO_CONFIRM,
		EO_CANCEL,
	}
	public class CCBParam : Object
	{

	}
	private CCBParam m_cbParam = new CCBParam();

	public class COPRecord
	{

	}
	private COPRecord m_opRecord = new COPRecord();

	public UIButton m_BtnYes;
	public UIButton m_BtnNo;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public bool IsConfirmEnable
	{
		get
		{
			return m_uiContent.isConfirmEnable;
		}
		set
		{
			// The button is touched only when the value changes, but the content flag is stored in
			// every case.
			if (m_uiContent.isConfirmEnable != value && m_BtnYes != null)
			{
				m_BtnYes.isEnabled = value;
			}
			m_uiContent.isConfirmEnable = value;
		}
	}

	public bool IsCancelEnable
	{
		get
		{
			return m_uiContent.isCancelEnable;
		}
		set
		{
			if (m_uiContent.isCancelEnable != value && m_BtnNo != null)
			{
				m_BtnNo.isEnabled = value;
			}
			m_uiContent.isCancelEnable = value;
		}
	}

	public void SetUIContent(CUIContent uiContent)
	{
		m_uiContent = uiContent;

		if (m_BtnYes != null)
		{
			m_BtnYes.isEnabled = m_uiContent.isConfirmEnable;
		}
		if (m_BtnNo != null)
		{
			m_BtnNo.isEnabled = m_uiContent.isCancelEnable;
		}
	}

	public void UpdatePosition(Camera cam3d, Camera cam2d, Vector3 center)
	{
		// Update The Describe Content Position
		var screenpos = cam3d.WorldToScreenPoint(center);
		// Raises the panel 40 screen pixels above the projected point and flattens depth before
		// mapping it into the UI camera.
		screenpos.y += 40.0f;
		screenpos.z = 0.0f;
		var ui2dpos = cam2d.ScreenToWorldPoint(screenpos);
		// Moves only when the new spot is more than 0.1 world units away, so small jitters leave
		// the transform alone.
		if (Vector3.Distance(ui2dpos, this.transform.position) > 0.1f)
		{
			this.transform.position = cam2d.ScreenToWorldPoint(screenpos);
		}
	}

	public void CbOnBtnConfirm(GameObject target)
	{
		if (m_cbOperateHandler != null)
		{
			// No parameter object is sent with confirm or cancel.
			m_cbOperateHandler.Invoke(target, EOperate.EO_CONFIRM, null);
		}
	}

	public void CbOnBtnCancel(GameObject target)
	{
		if (m_cbOperateHandler != null)
		{
			m_cbOperateHandler.Invoke(target, EOperate.EO_CANCEL, null);
		}
	}
}

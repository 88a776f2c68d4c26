/*
 * Shows a small notification badge on its parent, displaying either text or a sprite depending on
 * the content type. Awake looks up the label and sprite children, and Start anchors the widget to
 * the parent's corner. SetUIContent sets the badge's depth and switches which child is visible.
 */
using UnityEngine;

public class MbUINotificationHint : MonoBehaviour
{
	public delegate void CbOperateHandler(GameObject target, EOperate eOperate, Object param);
	private CbOperateHandler m_cbOperateHandler;
	public CbOperateHandler OperateHandler
	{
		get { return m_cbOperateHandler; }
		set { m_cbOperateHandler = value; }
	}
	
	public enum EType
	{
		Label,
		Sprite
	}
	public class CUIContent
	{
		public EType type;
		public string labelContent;
		public string spriteName;
	}
	private CUIContent m_uiContent;
	
	public enum EOperate
	{
		EO_INVALID,
	}
	public class CCBParam : Object
	{

	}
	private CCBParam m_cbParam = new CCBParam();
	
	public class COPRecord
	{
		
	}
	private COPRecord m_opRecord = new COPRecord();

	public UILabel LblHint;
	public UISprite SprHint;

	private int m_depth;
	public int Depth
	{
		get { return m_depth; }
		set { m_depth = value; }
	}

	void Awake()
	{
		// These lookups replace any references assigned in the inspector.
		LblHint = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "LabelHint");
		SprHint = CObjectHelper.FindChildComponentByPath<UISprite>(gameObject, "SpriteHint");
	}
	
	// Use this for initialization
	void Start()
	{
		UIWidget widget = gameObject.GetComponent<UIWidget>();
		Transform trans = transform.parent;
		widget.leftAnchor.target = trans;
		widget.rightAnchor.target = trans;
		widget.topAnchor.target = trans;
		widget.bottomAnchor.target = trans;
		
		// A relative value of 1.0 on every side ties all four edges to the parent's right and top
		// edges. With offsets of ±15, the widget becomes a 30 by 30 box centred on the parent's
		// top-right corner.
		widget.leftAnchor.relative = 1.0f;
		widget.rightAnchor.relative = 1.0f;
		widget.bottomAnchor.relative = 1.0f;
		widget.topAnchor.relative = 1.0f;
		widget.leftAnchor.absolute = -15;
		widget.rightAnchor.absolute = 15;
		widget.bottomAnchor.absolute = -15;
		widget.topAnchor.absolute = 15;
		widget.ResetAnchors();
		widget.UpdateAnchors();
	}
	
	public void SetUIContent(CUIContent uiContent)
	{
		if (uiContent == null)
		{
			return;
		}
		m_uiContent = uiContent;
		_setUIContent();
	}
	
	void _setUIContent()
	{
		// The depth is recomputed from the parent on every content update.
		int Depth = NGUITools.CalculateRaycastDepth(transform.parent.gameObject);
		var widget = gameObject.GetComponent<UIWidget>();
		widget.depth = Depth;

		// Each type shows its own child and hides the other; an unknown type changes neither.
		switch (m_uiContent.type)
		{
		case EType.Label:
		{
			if (LblHint != null)
			{
				NGUITools.SetActive(LblHint.gameObject, true);
				LblHint.text = m_uiContent.labelContent;
			}
			if (SprHint != null)
			{
				NGUITools.SetActive(SprHint.gameObject, false);
			}
		}
			break;
		case EType.Sprite:
		{
			if (SprHint != null)
			{
				NGUITools.SetActive(SprHint.gameObject, true);
				SprHint.spriteName = m_uiContent.spriteName;
			}
			if (LblHint != null)
			{
				NGUITools.SetActive(LblHint.gameObject, false);
			}
		}
			break;
		default:
			break;
		}
	}
}

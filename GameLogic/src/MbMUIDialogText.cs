/*
 * Places an NPC speech bubble and forwards its clicks. SetUIContent fills both labels, moves the
 * root to the given world position, then shifts it by m_Offset signed per quadrant. Awake picks
 * the root, falling back to this object, and binds its NGUI click to _onClick, which calls
 * OperateHandler if one is set.
 */
using UnityEngine;

// NPC 对话气泡: 显示在 NPC 的屏幕位置旁, 点击后回调 EO_ONCLICK
public class MbMUIDialogText : MonoBehaviour
{
	public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

	public enum EOperate
	{
		EO_ONCLICK,
	}

	// NPC 所在的屏幕象限
	public enum ELocation
	{
		LOC_LT,
		LOC_LB,
		LOC_RB,
		LOC_RT,
	}

	public class CUIContent
	{
		public string name;
		public string text;
		public Vector3 worldPos;	// UI 相机下的世界坐标
		public ELocation loc;
	}

	public GameObject m_ObjContent;		// 气泡根节点, 也是点击区域; 为空时用自身
	public UILabel m_LblName;
	public UILabel m_LblText;
	public Vector3 m_Offset = new Vector3(150f, 100f, 0f);	// 气泡相对 NPC 的偏移(像素), 朝屏幕中心

	private CbOperateHandler m_cbOperateHandler;
	public CbOperateHandler OperateHandler
	{
		get { return m_cbOperateHandler; }
		set { m_cbOperateHandler = value; }
	}

	void Awake()
	{
		if (m_ObjContent == null)
			m_ObjContent = gameObject;
		UIEventListener.Get(m_ObjContent).onClick = _onClick;
	}

	public void SetUIContent(CUIContent content)
	{
		if (content == null)
			return;

		if (m_LblName != null)
			m_LblName.text = content.name;
		if (m_LblText != null)
			m_LblText.text = content.text;

		// An ELocation outside the four cases leaves dir zero, so no offset is added.
		Vector3 dir = Vector3.zero;
		switch (content.loc)
		{
			case ELocation.LOC_LT: dir = new Vector3(1f, 1f, 0f); break;
			case ELocation.LOC_LB: dir = new Vector3(1f, -1f, 0f); break;
			case ELocation.LOC_RB: dir = new Vector3(-1f, -1f, 0f); break;
			case ELocation.LOC_RT: dir = new Vector3(-1f, 1f, 0f); break;
		}

		Transform trans = m_ObjContent.transform;
		trans.position = content.worldPos;
		// The offset is added in local space, so it is in the parent's units; LOC_LT with
		// (150,100,0) adds (150,100,0), and LOC_RB adds (-150,-100,0).
		trans.localPosition += Vector3.Scale(m_Offset, dir);
	}

	void _onClick(GameObject target)
	{
		if (m_cbOperateHandler != null)
		{
			m_cbOperateHandler(gameObject, EOperate.EO_ONCLICK, null);
		}
	}
}

/*
 * Fills a friend list grid with item widgets and forwards clicks on its close button to the
 * handler the owner assigns through OperateHandler. Start only wires the close button, so
 * SetUIContent must be called before the list holds any items.
 */
using UnityEngine;

public class MbMUIFriend01 : MonoBehaviour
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

	}
	private CUIContent m_uiContent;
	
	public enum EOperate
	{
		EO_INVALID,
		EO_Close_Click,
	}
	public class CCBParam : Object
	{

	}
	private CCBParam m_cbParam = new CCBParam();
	
	public class COPRecord
	{
		
	}
	private COPRecord m_opRecord = new COPRecord();

	public GameObject m_ObjBtnClose;
		
	public GameObject m_ObjFriendList;
	
	// Use this for initialization
	void Start()
	{
		if(m_ObjBtnClose != null)
		{
			UIEventListener.Get(m_ObjBtnClose).onClick = _CbBtnCloseClickHandler;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	/// <summary>
	/// A null content is ignored, and the list is left as it was.
	/// </summary>
	public void SetUIContent(CUIContent uiContent)
	{
		if (uiContent == null)
		{
			return;
		}
		m_uiContent = uiContent;
		_SetUIContent();
	}
	
	void _SetUIContent()
	{
		UILib.CUIGrid.Clear(m_ObjFriendList);
		// Always spawns four items, and each gets content with a null pet whatever the stored
		// content holds.
		for (int i = 0; i < 4; i++)
		{
			GameObject item = MbUIManager.MInstance.SpawnUIObject(m_ObjFriendList, CUI01Prefab.MUI_Friend01_Item);
			var p01Item = item.GetComponent<MbMUIFriend01Item>();
			var p01Item_content = new MbMUIFriend01Item.CUIContent();
			p01Item_content.m_Pet = null;
			p01Item.SetUIContent(p01Item_content);
		}
		// Repositioning comes after spawning so the grid lays out all four items; depth is then
		// refreshed from the grid's parent.
		UILib.CUIGrid.RepositionNow(m_ObjFriendList, false, null);
		UILib.CUIDepth.RefreshDepth(m_ObjFriendList.transform.parent.gameObject);
	}
	
	private void _CbBtnCloseClickHandler(GameObject target)
	{
		if (m_cbOperateHandler != null)
		{
			m_cbOperateHandler.Invoke(target, EOperate.EO_Close_Click, m_cbParam);
		}
	}
}

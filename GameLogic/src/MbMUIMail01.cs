/*
 * Drives a mail panel: SetUIContent stores the given content and rebuilds the mail list child as a
 * grid of spawned mail item rows. Start attaches a listener to the close button, and each close
 * click is reported to whoever set OperateHandler as EO_Close_Click. If no handler has been
 * assigned when the click arrives, the click is dropped.
 */
using UnityEngine;
using System;
using U3D_Render.EffectSystem;
using GameLogic;

public class MbMUIMail01 : MonoBehaviour {

    //-------------------------------------------------------------
    // 参数
    public class CCBParam : UnityEngine.Object {

    }

    //-------------------------------------------------------------
    // 操作记录对象
    public class COPRecord {

    }

    //-------------------------------------------------------------
    // 操作枚举
    public enum EOperate {
        EO_INVALID = 0,
        EO_Close_Click,
    }
    /// <summary>
    /// Callback signature the owning controller supplies; param carries this panel's shared
    /// CCBParam, which holds no data here.
    /// </summary>
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);
    private CbOperateHandler m_cbOperateHandler;
    public CbOperateHandler OperateHandler {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }

    //-------------------------------------------------------------
    // 内容对象
    public class CUIContent {
        public CUIContent() {
        }
    }
    private CUIContent m_uiContent;

    //-------------------------------------------------------------
    // Cb参数记录
    private CCBParam m_cbParam = new CCBParam();

    //-------------------------------------------------------------
    // 操作记录
    private COPRecord m_opRecord = new COPRecord();

    public GameObject m_ObjBtnClose;
    public GameObject m_ObjMailList;

    // Use this for initialization
    void Start () {
        if(m_ObjBtnClose != null) {
            UIEventListener.Get(m_ObjBtnClose).onClick = _CbBtnCloseClickHandler;
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetUIContent(CUIContent uiContent) {
        if (uiContent == null) {
            return;
        }
        m_uiContent = uiContent;

        _SetUIContent();
    }

    private void _SetUIContent() {
        
        UILib.CUIGrid.Clear(m_ObjMailList);

        // Always builds exactly four rows, and each gets a content object with no pet set, so the
        // row count does not depend on the content passed in.
        for(int i = 0; i < 4; ++i) {

            GameObject itemObj = MbUIManager.MInstance.SpawnUIObject(m_ObjMailList, CUI01Prefab.MUI_Mail01_Item);

            MbMUIMail01Item item = itemObj.GetComponent<MbMUIMail01Item>();

            MbMUIMail01Item.CUIContent itemUIContent = new MbMUIMail01Item.CUIContent();
            itemUIContent.m_Pet = null;
            item.SetUIContent(itemUIContent);
        }

        // Layout and depth are refreshed once, after all rows are spawned. The depth refresh
        // starts from the list's parent object, so m_ObjMailList must have a parent.
        UILib.CUIGrid.RepositionNow(m_ObjMailList);
        UILib.CUIDepth.RefreshDepth(m_ObjMailList.transform.parent.gameObject);
    }

    private void _CbBtnCloseClickHandler(GameObject target) {
        if(m_cbOperateHandler != null) {
            m_cbOperateHandler(target, EOperate.EO_Close_Click, m_cbParam);
        }
    }

}

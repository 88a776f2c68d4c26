/*
 * Represents one pet row: it keeps the content given to SetUIContent, and Start attaches a click
 * listener to its own object. From then on, each click is forwarded to OperateHandler as
 * EO_INVALID with the row object and its shared empty CCBParam.
 */
using UnityEngine;
using System;
using U3D_Render.EffectSystem;
using GameLogic;

public class MbMUIPet01Item : MonoBehaviour {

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
    }
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);
    private CbOperateHandler m_cbOperateHandler;
    public CbOperateHandler OperateHandler {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }

    //-------------------------------------------------------------
    // 内容对象
    public class CUIContent {
        /// <summary>
        /// Pet for this row; the pet panel fills it with null.
        /// </summary>
        public CPet m_Pet;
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

    // Use this for initialization
    void Start () {
        if(this.gameObject != null) {
            // Assignment replaces any onClick handler already set on this object's listener rather
            // than adding to it.
            UIEventListener.Get(this.gameObject).onClick = _CbGameObjectClickHandler;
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
    }

    private void _CbGameObjectClickHandler(GameObject target) {
        if(m_cbOperateHandler != null) {
            // The target passed on is this row's object, not the argument received.
            m_cbOperateHandler(this.gameObject, EOperate.EO_INVALID, m_cbParam);
        }
    }
}

/*
 * Relays a click on this item's own GameObject to the operate handler the owner assigned, passing
 * the click target, EO_INVALID and a shared parameter object. SetUIContent stores a content object
 * holding a pet for later use but updates no widgets, and a null argument keeps the previous
 * content.
 */
using System;
using UnityEngine;
using BrivaNex.Utility;
using GameLogic;

public class MbMUIFriend01Item : MonoBehaviour
{
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    public enum EOperate : int
    {
        EO_INVALID = 0,
    }

    public class CUIContent
    {
        public CPet m_Pet;
    };

    public class CCBParam : UnityEngine.Object
    {
    };

    public class COPRecord
    {
    };

    private CbOperateHandler m_cbOperateHandler;
    private CUIContent m_uiContent = null;
    private CCBParam m_cbParam = new CCBParam();
    private COPRecord m_opRecord = new COPRecord();
       
    public CbOperateHandler OperateHandler
    {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }
    // Use this for initialization
    void Start()
    {
        if (gameObject != null)
        {
            UIEventListener.Get(gameObject).onClick = _CbGameObjectClickHandler;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetUIContent(CUIContent uiContent)
    {
        if (uiContent == null)
            return;

        m_uiContent = uiContent;
    }

    void _CbGameObjectClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            // The same CCBParam instance, created once with the component, is passed on every
            // click.
            m_cbOperateHandler(target, EOperate.EO_INVALID, m_cbParam);
        }
    }
}

/*
 * Forwards a click on the start button to the owner's OperateHandler as EO_StartGame_Click, and
 * keeps no content or parameter object of its own.
 */
using System;
using UnityEngine;
using BrivaNex.Utility;

public class MbUIHud2D01 : MonoBehaviour
{
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    public enum EOperate : int
    {
        EO_INVALID = 0,
        EO_StartGame_Click,
    }

    CbOperateHandler m_cbOperateHandler;
    public GameObject m_objStartButton = null;

    public CbOperateHandler OperateHandler
    {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }
    // Use this for initialization
    void Start()
    {
        if (m_objStartButton != null)
        {
            UIEventListener.Get(m_objStartButton).onClick = _CbStartGameClickHandler;
        }
    }

    void _CbStartGameClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            // param is null here, so receivers must not expect a parameter object for this
            // operation.
            m_cbOperateHandler(target, EOperate.EO_StartGame_Click, null);
        }
    }
}

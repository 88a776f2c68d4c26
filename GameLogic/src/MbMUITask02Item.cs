/*
 * Fills a second style of task row with the task's name and description. It fetches the UILabel
 * from each referenced object when the content is set, and skips any object or label that is
 * missing. A null content or a null task leaves the row unchanged.
 */
using System;
using U3D_Render;
using UnityEngine;
using GameLogic;

/// <summary>
/// 任务UI
/// </summary>
public class MbMUITask02Item : MonoBehaviour
{
    #region Delegates

    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    #endregion

    #region Inner Classes

    public class CUIContent
    {
        public CTask m_Task;
    }

    public class CCBParam : UnityEngine.Object
    {
    }

    public class COPRecord
    {

    }

    #endregion

    #region Types
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum EOperate
    {
        EO_INVALID = 0,
    }
    #endregion

    #region Fields

    CbOperateHandler m_cbOperateHandler;
    public CbOperateHandler OperateHandler
    {
        set { m_cbOperateHandler = value; }
        get { return m_cbOperateHandler; }
    }

    CUIContent m_uiContent;
    CCBParam m_cbParam = new CCBParam();
    COPRecord m_opRecord = new COPRecord();

    //-Unity Scene
    public GameObject m_ObjTaskStar;
    public GameObject m_ObjTaskName;
    public GameObject m_ObjProgressBar;
    public GameObject m_ObjRewardNum;
    public GameObject m_ObjTaskInfoText;

    #endregion

    #region Properties

    #endregion

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    #endregion

    #region Methods

    public void SetUIContent(CUIContent uiContent)
    {
        if (null == uiContent)
        {
            return;
        }
        m_uiContent = uiContent;
        // _SetUIContent reads the label text from m_uiContent rather than from its parameter, so
        // the content must be stored before this call.
        _SetUIContent(m_uiContent.m_Task);
    }

    private void _SetUIContent(CTask task)
    {
        if (null == task)
        {
            return;
        }

        if (null != m_ObjTaskName)
        {
            UILabel lbl =  m_ObjTaskName.GetComponent<UILabel>();
            if (null != lbl)
            { 
                lbl.text = m_uiContent.m_Task.Template.Name;
            }
        }

        if (null != m_ObjTaskInfoText)
        {
            UILabel lbl = m_ObjTaskInfoText.GetComponent<UILabel>();
            if (null != lbl)
            {
                lbl.text = m_uiContent.m_Task.Template.Description;
            }
        }
    }
    #endregion
}

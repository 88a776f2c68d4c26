/*
 * Fills one task list row from a CTask and reports its delete and claim buttons through a single
 * callback. SetUIContent picks between two layouts. An active task shows its name, coin and
 * experience rewards, one condition row per sub-task, and the claim button once it is complete. A
 * task in cooldown shows a substitute name and a countdown that _invoke_CooldownTicker refreshes
 * once a second through InvokeRepeating. SetTaskVisible switches between the two sets of widgets,
 * and the owner sets OperateHandler and must call SetUIContent before any delete or claim click,
 * since those handlers read the stored content.
 */
using System;
using U3D_Render;
using UnityEngine;
using GameLogic;

/// <summary>
/// 任务UI
/// </summary>
public class MbMUITask01Item : MonoBehaviour
{
    #region Delegates

    /// <summary>
    /// Called with the clicked button, the operation and m_cbParam, whose m_Task holds this row's
    /// task.
    /// </summary>
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    #endregion

    #region Inner Classes

    public class CUIContent
    {
        public CTask m_Task;
        /// <summary>
        /// Shown in place of the task name while the task is in cooldown; it stays empty unless the
        /// caller sets it.
        /// </summary>
        public string m_CDName = string.Empty;
    }

    public class CCBParam : UnityEngine.Object
    {
        public CTask m_Task;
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
        EO_TASK_CLICK,
        EO_TASK_DELETE,
        EO_TASK_CLAIM_REWARD,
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
    /// <summary>
    /// A single instance is reused for every callback, so its m_Task is overwritten on each click.
    /// </summary>
    CCBParam m_cbParam = new CCBParam();
    COPRecord m_opRecord = new COPRecord();

    //-Unity Scene
    public GameObject m_ObjTaskStar;
    public GameObject m_ObjTask;
    public GameObject m_ObjTaskDelete;
    public GameObject m_ObjTaskComplete;
    public GameObject m_ObjTaskReward;
    public GameObject m_ObjTaskConditionList;
    /// <summary>
    /// Sub-task rows in display order; with six slots, a task with more sub-tasks shows only the
    /// first six.
    /// </summary>
    public MbMUITask01Condition[] m_muiTaskCondition = new MbMUITask01Condition[6];
    //--UILabel
    public UILabel m_LblTaskName;
    public UILabel m_LblCoinReward;
    public UILabel m_LblExpReward;
    public UILabel m_LblCooldownTime;
    public UILabel m_LblCooldownDesc;

    /// <summary>
    /// Remaining cooldown, reduced on each tick by the server time that has passed since
    /// m_lastCooldownTime.
    /// </summary>
    private System.TimeSpan m_cooldownTimeSpan;
    private System.DateTime m_lastCooldownTime;

    #endregion

    #region Properties

    public ushort TaskID
    {
        get
        {
            // Returns 0 until SetUIContent has stored content that has a task.
            if (null != m_uiContent && null != m_uiContent.m_Task)
                return m_uiContent.m_Task.TmplID;
            return 0;
        }
    }
    #endregion

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {
        // Each listener is assigned rather than added, so it replaces any onClick already set on
        // these objects.
        if (null != m_ObjTask)
        {
            UIEventListener.Get(m_ObjTask).onClick = this._CbBtnTaskClickHandler;
        }
        if (null != m_ObjTaskDelete)
        {
            UIEventListener.Get(m_ObjTaskDelete).onClick = this._CbBtnTaskDeleteClickHandler;
        }
        if (null != m_ObjTaskComplete)
        {
            UIEventListener.Get(m_ObjTaskComplete).onClick = this._CbBtnTaskClaimRewardClickHandler;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDisable()
    {
        // Stops the countdown; enabling the row again does not restart it until SetUIContent runs
        // again.
        this.CancelInvoke("_invoke_CooldownTicker");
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
        this._SetUIContent(m_uiContent.m_Task, m_uiContent.m_CDName);
    }

    private void _SetUIContent(CTask task, string cdName)
    {
        if (null == task)
        {
            return;
        }

        // IsCoolDown selects the layout, and each branch ends with SetTaskVisible so the widgets
        // of the other layout are hidden.
        if (!task.IsCoolDown())
        {
            if (null != m_LblTaskName)
            {
                m_LblTaskName.text = task.Template.Name.ToString();
            }
            if (null != m_LblCoinReward)
            {
                m_LblCoinReward.text = task.Template.Coin.ToString();
            }
            if (null != m_LblExpReward)
            {
                m_LblExpReward.text = task.Template.Exp.ToString();
            }

            for (int index = 0; index < m_muiTaskCondition.Length; ++index)
            {
                var tmpTaskCondition = m_muiTaskCondition[index];
                if (null == tmpTaskCondition)
                {
                    continue;
                }
                // Example: two sub-tasks and six slots activate slots 0 and 1 and hide slots 2 to
                // 5.
                if (index < task.SubTaskes.Objects.Count)
                {
                    NGUITools.SetActive(tmpTaskCondition.gameObject, true);
                    var subTask = task.SubTaskes.Objects[index];
                    // The direct cast throws InvalidCastException if a sub-task's script is not a
                    // CItemCollectScript, so every sub-task listed here must be an item-collect
                    // task.
                    var scriptItemCollect = (CItemCollectScript)subTask.TaskScript;

                    MbMUITask01Condition.CUIContent subTaskUIContent = new MbMUITask01Condition.CUIContent();
                    subTaskUIContent.ItemName = CItemSystem.S_GetItemName(scriptItemCollect.TargetItemID);
                    subTaskUIContent.ItemNum = subTask.TaskScript.CurProgress();
                    subTaskUIContent.ItemNeed = subTask.TaskScript.TargetValue();
                    tmpTaskCondition.SetUIContent(subTaskUIContent);
                }
                else
                {
                    NGUITools.SetActive(tmpTaskCondition.gameObject, false);
                }
            }

            if (null != m_ObjTaskComplete)
            {
                NGUITools.SetActive(m_ObjTaskComplete, task.IsComplete());
            }

            // Re-laid out after the rows are toggled, so the grid reflects which condition rows
            // are active.
            UILib.CUIGrid.RepositionNow(m_ObjTaskConditionList, false);

            this.SetTaskVisible(true);
        }
        else
        {
            if (null != m_LblTaskName)
            {
                m_LblTaskName.text = cdName.ToString();
            }

            if (null != m_LblCooldownTime)
            {
                System.DateTime nowTime = CServerTime.Now();
                // Example: a CoolDownTime 90.4 seconds after now rounds up to 91 and displays as
                // 1m:31s.
                System.TimeSpan cdTimeSpan = task.Attribute.CoolDownTime.Subtract(nowTime);
                m_LblCooldownTime.text = this._getCoolDownString(Mathf.CeilToInt((float)cdTimeSpan.TotalSeconds));

                m_cooldownTimeSpan = cdTimeSpan;
                m_lastCooldownTime = nowTime;

                // Cancelling first keeps repeated SetUIContent calls from stacking several
                // tickers, and the first tick comes one second later; without a cooldown label no
                // ticker starts.
                this.CancelInvoke("_invoke_CooldownTicker");
                this.InvokeRepeating("_invoke_CooldownTicker", 1.0f, 1.0f);
            }

            this.SetTaskVisible(false);
        }
    }

    void _invoke_CooldownTicker()
    {
        if (null != m_LblCooldownTime)
        {
            System.DateTime curTime = CServerTime.Now();
            // Subtracts the server time actually elapsed since the last tick rather than a fixed
            // second, so a late tick still removes all the time that passed.
            System.TimeSpan usedTimeSpan = curTime.Subtract(m_lastCooldownTime);
            m_lastCooldownTime = curTime;
            m_cooldownTimeSpan = m_cooldownTimeSpan.Subtract(usedTimeSpan);

            m_LblCooldownTime.text = this._getCoolDownString(Mathf.CeilToInt((float)m_cooldownTimeSpan.TotalSeconds));

            // Once the remaining time reaches zero the ticker stops; a remainder of -0.3 seconds
            // rounds up to 0 and shows 0s.
            if (m_cooldownTimeSpan.TotalSeconds <= 0)
            {
                this.CancelInvoke("_invoke_CooldownTicker");
            }
        }
    }

    string _getCoolDownString(int seconds)
    {
        // Shows only the units from the largest nonzero one down, without zero padding; for
        // example, 3725 seconds gives 1h:2m:5s and 45 gives 45s.
        System.TimeSpan ts = new System.TimeSpan(0, 0, seconds);
        string strRet = string.Empty;
        if (ts.Days > 0)
        {
            strRet = string.Format("{0}d:{1}h:{2}m:{3}s", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
        else if (ts.Hours > 0)
        {
            strRet = string.Format("{0}h:{1}m:{2}s", ts.Hours, ts.Minutes, ts.Seconds);
        }
        else if (ts.Minutes > 0)
        {
            strRet = string.Format("{0}m:{1}s", ts.Minutes, ts.Seconds);
        }
        else
        { 
            strRet = string.Format("{0}s", ts.Seconds);
        }
        return strRet;
    }

    /// <summary>
    /// With true, the reward and delete widgets are shown and the cooldown labels are hidden. With
    /// false, the reverse happens, and the claim button and all condition rows are also hidden,
    /// since the active layout sets those itself.
    /// </summary>
    void SetTaskVisible(bool visible)
    {
        if (null != m_ObjTaskReward)
        {
            NGUITools.SetActive(m_ObjTaskReward, visible);
        }
        if (null != m_ObjTaskDelete)
        {
            NGUITools.SetActive(m_ObjTaskDelete, visible);
        }
        if (null != m_LblCooldownDesc)
        {
            NGUITools.SetActive(m_LblCooldownDesc.gameObject, !visible);
        }
        if (null != m_LblCooldownTime)
        {
            NGUITools.SetActive(m_LblCooldownTime.gameObject, !visible);
        }

        if (!visible)
        {
            if (null != m_ObjTaskComplete)
            {
                NGUITools.SetActive(m_ObjTaskComplete, false);
            }
            for (int index = 0; index < m_muiTaskCondition.Length; ++index)
            {
                if (null != m_muiTaskCondition[index])
                {
                    NGUITools.SetActive(m_muiTaskCondition[index].gameObject, false);
                }
            }
        }
    }

    void _CbBtnTaskClickHandler(GameObject target)
    {
    }

    void _CbBtnTaskDeleteClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            // m_uiContent must already have been set by SetUIContent when this runs.
            m_cbParam.m_Task = m_uiContent.m_Task;
            m_cbOperateHandler(target, EOperate.EO_TASK_DELETE, m_cbParam);
        }
    }

    void _CbBtnTaskClaimRewardClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbParam.m_Task = m_uiContent.m_Task;
            m_cbOperateHandler(target, EOperate.EO_TASK_CLAIM_REWARD, m_cbParam);
        }
    }

    #endregion
}

/*
 * Drives a task panel that lists order-type tasks from a task bag. SetUIContent stores the content
 * and rebuilds the list: it clears the grid and spawns one item per task ID returned by the bag.
 * Each item is filled from the bag's task table and its OperateHandler is pointed back at this
 * panel, after which the grid is repositioned and depth refreshed. AddTask, DeleteTask and
 * RefeshTask later change the list in place, and delete or claim-reward actions from items are
 * relayed outward through this panel's OperateHandler with the task in m_cbParam.
 */
using UnityEngine;
using System;
using U3D_Render.EffectSystem;
using GameLogic;
using TalriTia.Utility;

public class MbMUITask01 : MonoBehaviour {

    //-------------------------------------------------------------
    // 参数
    public class CCBParam : UnityEngine.Object {
        /// <summary>
        /// Task an item asked to delete or claim; this single instance is reused and overwritten
        /// for every relay.
        /// </summary>
        public CTask m_Task;
    }

    //-------------------------------------------------------------
    // 操作记录对象
    public class COPRecord {

    }

    //-------------------------------------------------------------
    // 操作枚举
    public enum EOperate {
        EO_INVALID = 0,
        EO_CLOSE_CLICK,
        EO_TASK_DELETE,
        EO_TASK_CLAIM_REWARD,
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
        public CTaskBag m_taskBag;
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
    public GameObject m_ObjTaskList;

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

    public void RefreshTask(ushort taskId) {
    }

    public void DeleteTask(ushort taskId) {
        // Deactivates only the first child whose item has the given ID, then stops. Children
        // without an item component are skipped, and the grid is not repositioned here.
        for(int i = 0; i < m_ObjTaskList.transform.childCount; ++i) {
            Transform go = m_ObjTaskList.transform.GetChild(i);
            if(go == null) {
                continue;
            }
            MbMUITask01Item itemObj = (go.gameObject).GetComponent<MbMUITask01Item>();
            if(itemObj == null) {
                continue;
            }
            if(itemObj.TaskID == taskId) {
                CUIManager.DeactiveUIObject(go.gameObject);
                break;
            }
        }
    }

    public void AddTask(ushort taskId) {
        // Requires SetUIContent to have run, because filling the item reads the stored task bag;
        // the grid is not repositioned here.
        GameObject item = MbUIManager.MInstance.SpawnUIObject(m_ObjTaskList, CUI01Prefab.MUI_Task01_Item);

        _createTaskObj(taskId, item);
    }

    public void RefeshTask() {
        for(int i = 0; i < m_ObjTaskList.transform.childCount; ++i) {
            Transform go = m_ObjTaskList.transform.GetChild(i);
            // Every child must carry an MbMUITask01Item, because the component is used without a
            // null check.
            MbMUITask01Item itemObj = (go.gameObject).GetComponent<MbMUITask01Item>();

            // creat task
            _createTaskObj(itemObj.TaskID, go.gameObject);
        }
        UILib.CUIGrid.RepositionNow(m_ObjTaskList);
        UILib.CUIDepth.RefreshDepth(m_ObjTaskList.transform.parent.gameObject);
    }

    private void _SetUIContent() {

        UILib.CUIGrid.Clear(m_ObjTaskList);

        // Only tasks of type ETT_ORDERTASK are listed; the bag returns their IDs, and each task is
        // then fetched by ID when its item is filled.
        CList<ushort> taskPool = m_uiContent.m_taskBag.QueryTaskListByType(CTaskEnum.ETaskType.ETT_ORDERTASK);

        foreach(ushort taskID in taskPool.Objects) {
            GameObject item = MbUIManager.MInstance.SpawnUIObject(m_ObjTaskList, CUI01Prefab.MUI_Task01_Item);

            // creat task
            _createTaskObj(taskID, item);
        }

        UILib.CUIGrid.RepositionNow(m_ObjTaskList);
        UILib.CUIDepth.RefreshDepth(m_ObjTaskList.transform.parent.gameObject);
    }

    private void _createTaskObj(ushort taskId, GameObject taskObj) {

        CTask taskSrc = m_uiContent.m_taskBag.Tasks.GetObject(taskId);
        // An ID missing from the bag leaves the already spawned item in place without content.
        if(taskSrc == null) {
            return;
        }

        MbMUITask01Item item = taskObj.GetComponent<MbMUITask01Item>();

        // Routing item events to this panel lets it translate them into its own EO_TASK_DELETE and
        // EO_TASK_CLAIM_REWARD operations.
        item.OperateHandler = _CbMUITask01ItemOperatorHandler;

        MbMUITask01Item.CUIContent itemUIContent = new MbMUITask01Item.CUIContent();
        itemUIContent.m_Task = taskSrc;
        itemUIContent.m_CDName = CLanguageManager.Get("loc_cd_name");

        item.SetUIContent(itemUIContent);
    }

    private void _CbBtnCloseClickHandler(GameObject target) {
        if(m_cbOperateHandler != null) {
            m_cbOperateHandler(target, EOperate.EO_CLOSE_CLICK, m_cbParam);
        }
    }

    private void _CbMUITask01ItemOperatorHandler(GameObject target, MbMUITask01Item.EOperate eOperate, UnityEngine.Object param) {
        switch(eOperate) {
            case MbMUITask01Item.EOperate.EO_TASK_DELETE:
            // The item's param must be an MbMUITask01Item.CCBParam, or the cast throws
            // InvalidCastException; other item operations fall through the switch and are ignored.
            MbMUITask01Item.CCBParam itemCBParam = (MbMUITask01Item.CCBParam)param;
            if (m_cbOperateHandler != null) {
                m_cbParam.m_Task = itemCBParam.m_Task;
                m_cbOperateHandler(target, EOperate.EO_TASK_DELETE, m_cbParam);
            }
            break;

            case MbMUITask01Item.EOperate.EO_TASK_CLAIM_REWARD:
            MbMUITask01Item.CCBParam claimItemCBParam = (MbMUITask01Item.CCBParam)param;
            if(m_cbOperateHandler != null) {
                m_cbParam.m_Task = claimItemCBParam.m_Task;
                m_cbOperateHandler(target, EOperate.EO_TASK_CLAIM_REWARD, m_cbParam);
            }
            break;
        }
    }
}

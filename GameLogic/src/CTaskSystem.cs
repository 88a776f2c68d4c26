/*
 * Runs order tasks on the client. MbTaskSystem is a Unity component that executes task network
 * messages each frame, relays lifecycle calls to a script instance and starts CTaskSystem's
 * initialisation once tables load. CTaskSystem builds tasks from protobuf task info and turns each
 * order task's condition string into item-collect subtasks. It routes game events to those tasks
 * and, on a reward claim, concludes every subtask before granting coin and experience. Many
 * methods read the main player from CPlayerManager and return early while it is null.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using System.IO;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;

using TalriTia.Utility;
using GameLogic;
using UserEvent;
using UserUIEvent;
using PTBuf;

public class MbTaskSystem : BrivaNex.Network.CMonoBehaviour
{
    private static MbTaskSystem m_instance = null;

    /// <summary>
    /// Creates a GameObject carrying this component on first access; Awake also assigns the
    /// instance, so the last component to wake is the one returned.
    /// </summary>
    public static MbTaskSystem MInstance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("MbTaskSystem");
                m_instance = go.AddComponent<MbTaskSystem>();
            }
            return m_instance;
        }
    }

	// Use this for initialization
	void Awake () {
        m_instance = this;
	}

    bool m_bSendGetOrderTaskInfoMsg = false;
    CLSScriptInstance scriptInstance = null;
    /// <summary>
    /// scriptInstance stays null until Start runs, which is why every script call checks it.
    /// </summary>
    void Start()
    {
        this.ECHO = (ushort)GameServer.MSGID.MSGTASK_C;

        this.MsgExecute.MsgFactory = new CMsgFactory();
        this.Initialize(TalriTia.Utility.CSingleton<BrivaNex.Network.CGatewayServerClt>.Instance.TcpClient);

        scriptInstance = new CLSScriptInstance("LSScripts.LSTaskSystem");
    }

	void OnDestroy () 
    {
        if (scriptInstance != null) 
        {
            scriptInstance.CallMethod("C_OnDestroy" , null, null);
        }
	}

	/// <summary>
	/// Messages are executed before the script's per-frame update.
	/// </summary>
	void Update () 
    {
        this.ExecuteMessages();

        if (scriptInstance != null)
        {
            scriptInstance.CallMethod("C_Update" , null, null);
        }
	}

    /// <summary>
    /// Returns while there is no main player, since initialisation uses the player's level.
    /// </summary>
    public void OnTableLoadComplete()
    {
        if (null == TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer)
        {
            return;
        }

        TalriTia.Utility.CSingleton<CTaskSystem>.Instance.OnInitData();
    }

    public void TryLoadOrderTask()
    {
		if(null != scriptInstance)
			scriptInstance.CallMethod("C_LoadOrderTask" , null, null);
    }

    public void ShowOrderTaskPanel()
    {
        if(scriptInstance != null)
            scriptInstance.CallMethod("C_ShowUI" , null, null);
    }
}

public class CTaskSystem : TalriTia.Utility.CSingleton<CTaskSystem>
{
    private byte m_activeOrderTasksNum = 0;
    /// <summary>
    /// Names in use by order tasks: deleting a task removes its name, and _generatorUniqueName
    /// draws only names not listed here.
    /// </summary>
    private List<string> m_orderTaskNameList = new List<string>();


    public byte ActiveOrderTasksNum
    {
        get
        {
            return m_activeOrderTasksNum;
        }
        set
        {
            m_activeOrderTasksNum = value;
        }
    }

    /// <summary>
    /// The registered name must match the one OnOrderTaskCreated passes to InitScript.
    /// </summary>
    public CTaskSystem()
    {
        TalriTia.Utility.CSingleton<CTaskScriptManager>.Instance.Register<CItemCollectScript>("CItemCollectScript");
    }

    public void OnInitData()
    {
        if (null == TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer)
        {
            return;
        }

        // The order-task template for the player's level supplies LimitNum; with no template for
        // that level the count is left unchanged.
        COrdertaskTmpl ordertask = COrdertaskTable.Instance.GetTmpl(TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.Level);
        if (ordertask != null)
        {
            CDebugOut.Log("<Task System> 开始产生任务");
            TalriTia.Utility.CSingleton<CTaskSystem>.Instance.ActiveOrderTasksNum = ordertask.LimitNum;
        }
    }
    /// <summary>
    /// Cooling-down tasks and IDs without a task are skipped. One CTaskComplete event is sent per
    /// task that handles the event and is complete, so a single event can send several.
    /// </summary>
    public void OnEvent(CTaskEnum.ETaskEvent et, int[] etParams)
    {
        CPlayer player = TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer;
        if ((player == null) || (player.TaskBag == null))
            return;

        CList<UInt16> taskList0 = player.TaskBag.QueryTaskListByType(CTaskEnum.ETaskType.ETT_ORDERTASK);
        foreach (UInt16 taskID in taskList0.Objects)
        {
            GameLogic.CTask task = player.TaskBag.Tasks.GetObject(taskID);
            if (task == null)
                continue;

            if (task.IsCoolDown())
            {
                continue;
            }

            if (task.OnEvent(et, etParams) && task.IsComplete())
            {
                CTaskComplete e = new CTaskComplete();
                TalriTia.Utility.CSingleton<CSessionEventManager>.Instance.SendEvent(e);
            }
        }
    }

    /// <summary>
    /// An index within the configured name list selects that name; an out-of-range index gives the
    /// first name, and an empty list gives a fixed fallback. With three names, index 1 gives the
    /// second and index 5 gives the first.
    /// </summary>
    private string _getUniqueName(byte index)
    {
        string name = string.Empty;

        List<object> nameList = TalriTia.Utility.CSingleton<CGameConfig>.Instance.GetValueArray("ordertask", "name");
        if (nameList.Count > 0)
        {
            if (index < nameList.Count)
            {
                return nameList[index].ToString();
            }
            else
            {
                return nameList[0].ToString();
            }
        }

        return "未知星";
    }

    /// <summary>
    /// Picks at random among configured names not in m_orderTaskNameList; integer Random.Range
    /// excludes the upper bound, so each free name can come up. Returns an empty string when none
    /// is free.
    /// </summary>
    private string _generatorUniqueName()
    {
        string name = string.Empty;

        List<object> nameList = TalriTia.Utility.CSingleton<CGameConfig>.Instance.GetValueArray("ordertask", "name");
        if (nameList.Count > m_orderTaskNameList.Count)
        {
            List<string> tempList = new List<string>();
            foreach(object obj in nameList)
            {
                string tmpName = obj.ToString();
                bool hasExisted = m_orderTaskNameList.Exists
                    (
                          delegate(string existName)
                          {
                              return existName == tmpName;
                          }
                    );
                if (!hasExisted)
                {
                    tempList.Add(tmpName);
                }
            }

            if (tempList.Count > 0)
            {
                int randomIndex = UnityEngine.Random.Range(0, tempList.Count);
                name = tempList[randomIndex];
            }
        }

        return name;
    }

    public void OnOrderTaskCreated(CTask orderTask)
    {
        if (null == orderTask)
        {
            CDebugOut.LogError("<CTaskSystem.OnOrderTaskCreated> orderTask == null");
            return;
        }
        CPlayer player = CPlayerManager.Instance.MainPlayer;
        if (player == null)
        {
            return;
        }

        CTaskTmpl taskTmpl = orderTask.Template;
        // The template index is added to the player's order-task list only if absent, so
        // re-parsing a task does not duplicate it.
        CList<UInt16> dailyTaskIDs = player.TaskBag.QueryTaskListByType(CTaskEnum.ETaskType.ETT_ORDERTASK);
        if (dailyTaskIDs.Objects.Exists(
            delegate(UInt16 tmplId)
            {
                return tmplId == taskTmpl.Index;
            }))
        {
        }
        else
        {
            dailyTaskIDs.AddObject(taskTmpl.Index);
        }

        if (orderTask != null)
        {
            orderTask.Template.Name = _getUniqueName(orderTask.Attribute.TaskNameIndex);
            orderTask.SubTaskes.Objects.Clear();
            List<string> conditionsList = new List<string>();
            // Subtasks are rebuilt from the ';'-separated condition, each entry being
            // "event-itemID-count"; entries with fewer than three '-' parts are skipped.
            CStringHelper.Split(orderTask.Template.Condition, ";", ref conditionsList);
            if (conditionsList.Count <= 0)
            {
                return ;
            }

            for(int i = 0; i < conditionsList.Count; i++)
            {
                List<string> vals = new List<string>();
                CStringHelper.Split(conditionsList[i], "-", ref vals);
                if(vals.Count < 3)
                    continue;

                CSubTask subTask = new CSubTask();
                CTaskEnum.ETaskEvent taskEvent = (CTaskEnum.ETaskEvent)System.Convert.ToInt32(vals[0]);
                switch (taskEvent)
                {
                    case CTaskEnum.ETaskEvent.ETE_ITEMCOLLECT:
                        {
                            UInt16 targetItemID = System.Convert.ToUInt16(vals[1]);
                            int targetNum = System.Convert.ToInt32(vals[2]);
                            // For an item-collect entry with item 1001 and count 5, the subtask
                            // starts at the bag's current count of item 1001 and targets 5.
                            int currentNum = player.ItemBag.ItemNums.GetNum(targetItemID);

                            subTask.InitScript("CItemCollectScript", currentNum);

                            // Same order that BindParameter reads: item ID, current count, target
                            // count.
                            int[] parameters = new int[3] { targetItemID, currentNum, targetNum };
                            subTask.TaskScript.BindParameter(parameters);
                        }
                        break;
                    default:
                        // An unrecognised event ends parsing; subtasks added earlier are kept.
                        return ;
                }

                orderTask.SubTaskes.AddObject(subTask);
            }
        }

        return;
    }

    /// <summary>
    /// Fails unless the player, the task and the level's order-task template all exist. The task's
    /// name is then released and the template's Time is passed to Delete.
    /// </summary>
    public bool OnOrderTaskDelete(UInt16 taskID)
    {
        CPlayer player = CPlayerManager.Instance.MainPlayer;
        if (player == null)
            return false;

        CTask orderTask = player.TaskBag.Tasks.GetObject(taskID);
        if (null == orderTask)
            return false;

        COrdertaskTmpl ordertask = COrdertaskTable.Instance.GetTmpl(player.Attribute.Level);
        if (ordertask == null)
            return false;

        m_orderTaskNameList.Remove(orderTask.Template.Name);
        return orderTask.Delete(ordertask.Time);
    }

    public bool OnClaimReward(UInt16  tmplID)
    {
        CPlayer player = CPlayerManager.Instance.MainPlayer;
        if (player == null)
            return false;

        CTask task = player.TaskBag.Tasks.GetObject(tmplID);
        if (null == task)
            return false;

        // Subtasks conclude in order, and item collection subtracts the items. The first false
        // return ends the claim with false before any reward is given.
        foreach (CSubTask subTask in task.SubTaskes.Objects)
        {
            if (subTask.TaskScript.Conclude() == false)
                return false;
        }

        player.Attribute.Coin += (ushort)task.Template.Coin;
        TalriTia.Utility.CSingleton<CEntitySystem>.Instance.AddPlayerExp(player, task.Template.Exp);

        CEntityInfoChange evt = new CEntityInfoChange();
        evt.m_type = CEntityInfoChange.EInfoType.E_EXP;
        evt.m_numChange = task.Template.Exp;
        // The experience and coin popups sit 30 units left and right of the mouse, converted
        // through the UI camera.
        evt.position = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition - new Vector3(30.0f, 0));
        evt.isWorldPos = false;
        CSessionEventManager.Instance.SendEvent(evt);

        evt = new CEntityInfoChange();
        evt.m_type = CEntityInfoChange.EInfoType.E_COIN;
        evt.m_numChange = task.Template.Coin;
        evt.position = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition + new Vector3(30.0f, 0));
        evt.isWorldPos = false;
        CSessionEventManager.Instance.SendEvent(evt);

        task.OnComplete();
        return true;
    }

    public bool ParseTaskInfo(CTaskBag taskBag, PTBuf.CTaskInfo ptTaskInfo)
    {
        // An unknown task ID gets a new template and task stored in the bag under that ID. Either
        // way, the template's fields are then overwritten from the message.
        CTask task = taskBag.Tasks.GetObject((UInt16)ptTaskInfo.TaskID);
        CTaskTmpl taskTmpl;
        if (task == null)
        {
            taskTmpl = new CTaskTmpl();
            taskTmpl.Index = (UInt16)ptTaskInfo.TaskID;

            task = new CTask();
            taskBag.Tasks.AddObject(taskTmpl.Index, task);
        }
        else
        {
            taskTmpl = task.Template;
        }
        taskTmpl.PreTaskID = (UInt16)ptTaskInfo.PreTaskID;
        taskTmpl.Modular = (byte)ptTaskInfo.TaskType;
        taskTmpl.Condition = ptTaskInfo.Condition;
        taskTmpl.Exp = ptTaskInfo.Exp;
        taskTmpl.Coin = ptTaskInfo.Coin;
        taskTmpl.Awards = ptTaskInfo.Awards;

        task.Initialize(taskTmpl);
        task.Attribute.TaskNameIndex = (byte)ptTaskInfo.NameIndex;

        // A null or empty CoolTime leaves the cooldown untouched.
        if (!string.IsNullOrEmpty(ptTaskInfo.CoolTime))
        {
            task.Attribute.CoolDownTime = CTimeUtil.ToDateTime(ptTaskInfo.CoolTime);
        }

        // Only order-task types get subtasks built; every path that does not throw returns true.
        if (taskTmpl != null && taskTmpl.Modular == (byte)CTaskEnum.ETaskType.ETT_ORDERTASK)
        {
            OnOrderTaskCreated(task);
            CDebugOut.Log(string.Format("<Task System> 任务 <{0}> 创建成功! Coin:{1}, Exp:{2}", taskTmpl.Name, taskTmpl.Coin, taskTmpl.Exp));
        }

        return true;
    }

    public bool ParseTaskInfoList(CTaskBag taskBag, string strTaskInfoList)
    {
        // An empty string returns false; otherwise the string's UTF-8 bytes are read as a protobuf
        // CTaskInfoList.
        if (strTaskInfoList == string.Empty)
            return false;

        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strTaskInfoList));
        var list = Serializer.Deserialize<PTBuf.CTaskInfoList>(ms);

        return this.ParseTaskInfoList(taskBag, list);
    }

    /// <summary>
    /// Results of ParseTaskInfo are ignored; this always returns true.
    /// </summary>
    public bool ParseTaskInfoList(CTaskBag taskBag, PTBuf.CTaskInfoList taskList)
    {
        foreach (PTBuf.CTaskInfo ptci in taskList.Objects)
        {
            this.ParseTaskInfo(taskBag, ptci);
        }

        return true;
    }
}

/*
 * Order task script (MbTaskSystem). C_LoadOrderTask fills the active order task slots 1..N
 * (N = CTaskSystem.ActiveOrderTasksNum for the player's level): offline each slot gets a task from
 * COrderTaskGenerator, handed to CTaskSystem.OnOrderTaskCreated; online the server's task lists
 * are parsed by CTaskSystem.ParseTaskInfoList.
 * A slot emptied by a claim or a delete gets a new task once its cooldown is over (C_Update).
 * C_ShowUI opens MUI_Task01 whose delete and claim buttons reach CTaskSystem.
 */
using System;
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;
using TalriTia.Framework;

namespace LSScripts
{
    public class LSTaskSystem
    {
        private GameObject m_objTaskPanel;
        private MbMUITask01 m_uiTask;
        private bool m_isLoaded = false;
        private bool m_isHandlerAdded = false;
        private float m_nextCheckTime = 0.0f;

        /// <summary>
        /// Offline, this fills every empty order task slot from 1 to ActiveOrderTasksNum inclusive:
        /// with 3 slots and only task 2 in the bag, tasks 1 and 3 are generated. Online, it only
        /// registers the reply handlers and returns with m_isLoaded still false, so C_Update never
        /// regenerates tasks while networking.
        /// </summary>
        public void C_LoadOrderTask()
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;

            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                // 在线时任务由服务器生成, 收到任务列表后交给 CTaskSystem 解析
                if (!m_isHandlerAdded)
                {
                    // The flag is set once and never cleared, not even by C_OnDestroy, so the two
                    // handlers are registered only once per instance.
                    m_isHandlerAdded = true;
                    MbTaskSystem.MInstance.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C,
                        (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_GETINFOLIST3, _onResTaskInfoList);
                    // Both the info list reply and the generate list reply carry a task list and
                    // go to the same parser.
                    MbTaskSystem.MInstance.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C,
                        (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_GENERATELIST3, _onResTaskInfoList);
                }
                return;
            }

            // An empty task table is initialised here, before the loop reads its slot count.
            if (CTaskSystem.Instance.ActiveOrderTasksNum == 0)
                CTaskSystem.Instance.OnInitData();

            for (ushort tmplID = 1; tmplID <= CTaskSystem.Instance.ActiveOrderTasksNum; ++tmplID)
            {
                if (player.TaskBag.Tasks.GetObject(tmplID) == null)
                    _generateTask(tmplID);
            }
            m_isLoaded = true;
            CDebugOut.Log(string.Format("<LSTaskSystem> {0} order tasks loaded", CTaskSystem.Instance.ActiveOrderTasksNum));
        }

        public void C_ShowUI()
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;

            if (m_objTaskPanel == null)
            {
                // The first call loads the panel, which LoadPanel already shows, and hooks the
                // button handler; later calls just show the kept panel.
                m_objTaskPanel = LSUITools.LoadPanel(CUI01Prefab.MUI_Task01);
                if (m_objTaskPanel == null)
                    return;
                m_uiTask = m_objTaskPanel.GetComponent<MbMUITask01>();
                m_uiTask.OperateHandler = _onTaskOperate;
            }
            else
            {
                LSUITools.ShowPanel(m_objTaskPanel);
            }

            // The content is rebuilt from the task bag on every open, so the list matches tasks
            // that changed while the panel was hidden.
            MbMUITask01.CUIContent content = new MbMUITask01.CUIContent();
            content.m_taskBag = player.TaskBag;
            m_uiTask.SetUIContent(content);
        }

        public void C_Update()
        {
            if (Time.time < m_nextCheckTime)
                return;
            // Limits the work below to at most once per second of game time.
            m_nextCheckTime = Time.time + 1.0f;

            // 大厅先于本系统准备好时 TryLoadOrderTask 没有到达脚本: 任务表就绪后补上
            if (!m_isLoaded)
            {
                if (CTaskSystem.Instance.ActiveOrderTasksNum > 0 && !CSingleton<CGlobalConfig>.Instance.IsNetworking)
                    C_LoadOrderTask();
                return;
            }

            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;

            // 领奖或删除后空出的任务, 冷却结束后重新生成
            bool changed = false;
            for (ushort tmplID = 1; tmplID <= CTaskSystem.Instance.ActiveOrderTasksNum; ++tmplID)
            {
                CTask task = player.TaskBag.Tasks.GetObject(tmplID);
                // A slot is refilled when it has no task, or when its task has no sub tasks left
                // and its cooldown has ended. A task still cooling down keeps the slot as it is
                // until a later check.
                if (task == null || (task.SubTaskes.Objects.Count == 0 && !task.IsCoolDown()))
                {
                    _generateTask(tmplID);
                    changed = true;
                }
            }
            if (changed)
                _refreshUI();
        }

        public void C_OnDestroy()
        {
            m_objTaskPanel = null;
            m_uiTask = null;
            // Clearing m_isLoaded makes the next C_Update run the load again, and the cleared
            // panel references make C_ShowUI load a new panel.
            m_isLoaded = false;
        }

        void _onResTaskInfoList(CMessageLabel label, CMessage msg)
        {
            CBufMessage<PTBuf.CTaskInfoList> res = msg as CBufMessage<PTBuf.CTaskInfoList>;
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            // Replies that are not task list buffers, report a nonzero result or arrive with no
            // main player are dropped without touching the bag.
            if (res == null || res.Result != 0 || player == null)
                return;
            PTBuf.CTaskInfoList list = null;
            res.Deserialize(ref list);
            CTaskSystem.Instance.ParseTaskInfoList(player.TaskBag, list);
            _refreshUI();
        }

        void _generateTask(ushort tmplID)
        {
            // A null task from the generator leaves the slot empty, and C_Update tries it again on
            // a later check.
            CTask task = COrderTaskGenerator.Instance.GenerateOrderTask(tmplID);
            if (task != null)
                CTaskSystem.Instance.OnOrderTaskCreated(task);
        }

        void _refreshUI()
        {
            // Only an open panel is refreshed; a hidden one is rebuilt by C_ShowUI when it opens.
            if (m_uiTask != null && m_objTaskPanel.activeInHierarchy)
            {
                MbMUITask01.CUIContent content = new MbMUITask01.CUIContent();
                content.m_taskBag = CPlayerManager.Instance.MainPlayer.TaskBag;
                m_uiTask.SetUIContent(content);
            }
        }

        void _onTaskOperate(GameObject target, MbMUITask01.EOperate eOperate, UnityEngine.Object param)
        {
            MbMUITask01.CCBParam cbParam = param as MbMUITask01.CCBParam;
            switch (eOperate)
            {
                case MbMUITask01.EOperate.EO_CLOSE_CLICK:
                    LSUITools.ClosePanel(m_objTaskPanel);
                    break;
                case MbMUITask01.EOperate.EO_TASK_DELETE:
                    // A deleted task is not replaced here; its slot is left to the refill check in
                    // C_Update.
                    if (cbParam != null && cbParam.m_Task != null && CTaskSystem.Instance.OnOrderTaskDelete(cbParam.m_Task.TmplID))
                        _refreshUI();
                    break;
                case MbMUITask01.EOperate.EO_TASK_CLAIM_REWARD:
                    if (cbParam != null && cbParam.m_Task != null && CTaskSystem.Instance.OnClaimReward(cbParam.m_Task.TmplID))
                    {
                        // A claimed reward gets its replacement task at once, without waiting for
                        // C_Update.
                        _generateTask(cbParam.m_Task.TmplID);
                        _refreshUI();
                    }
                    break;
            }
        }
    }
}

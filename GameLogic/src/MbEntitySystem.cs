/*
 * Connects the client's entity messages with the gateway server. Start registers handlers for the
 * system-time and guide-progress replies, schedules repeating time requests and subscribes to
 * session events; Update pumps queued messages into those handlers each frame. A time reply sets
 * the shared server clock and may fire a one-shot callback stored by SendCBGetSystemTimeToGW; a
 * guide reply forwards the saved progress to the guide system. With networking off, the send
 * methods skip the server and act locally or return.
 */
using System.Collections.Generic;
using UnityEngine;
using BrivaNex.Network;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Framework;
using TalriTia.Utility;
using GameLogic;

/// <summary>
/// 处理GS与CS交互的信息系统
/// </summary>
public class MbEntitySystem : CMonoBehaviour
{
    private static MbEntitySystem m_instance = null;
    /// <summary>
    /// With no instance yet, one is created on a new GameObject with a warning; Awake on the added
    /// component also assigns m_instance.
    /// </summary>
    public static MbEntitySystem MInstance
    {
        get
        {
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbEntitySystem m_instance == null");
                GameObject gameObject = new GameObject("MbEntitySystem");
                m_instance = gameObject.AddComponent<MbEntitySystem>();
            }

            return m_instance;
        }
    }

    /// <summary>
    /// Read once in Start; set it before then to turn off the repeating time request.
    /// </summary>
    public bool ManualSync = false;

    public delegate void OnFirstSyncOver();
    /// <summary>
    /// Holds one pending callback; a second SendCBGetSystemTimeToGW call before a reply replaces
    /// the first.
    /// </summary>
    private OnFirstSyncOver m_onFirstSyncOver;

    #region SessionEvent(change te object state)

    void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        ECHO = (ushort)env_process_entity_id.TMID_CS_ENTITY;

        MsgExecute.MsgFactory = new CMsgFactory();
        Initialize(CSingleton<CGatewayServerClt>.Instance.TcpClient);

        // Replies are routed to these handlers by circle, entity and message ID; the guide handler
        // serves both the reset and the finish requests.
        AddMsgExecFunc((byte)env_circle_id.TCID_UDNG,
                       (byte)env_process_entity_id.TMID_CS_ENTITY,
                       (ushort)E_FT_Gateway_ENTITY_SERVER.LC2LF_RES_GET_SYSTEM_TIME,
                       _OnGW2GCResGetSystemTime);
        AddMsgExecFunc((byte)env_circle_id.TCID_UDNG,
                       (byte)env_process_entity_id.TMID_CS_ENTITY,
                       (ushort)E_FT_Gateway_ENTITY_SERVER.LC2LF_RES_UPD_GUIDE_PROGRESS,
                       _OnGW2GCResFinishGuideMsg);

        if (!ManualSync)
        {
            // First request after 1 second, then every 300 seconds.
            InvokeRepeating("SendGetSystemTimeToGW", 1.0f, 300.0f);
        }

        CSingleton<CSessionEventManager>.Instance.RegisterEventHandler(ProcessEvent);
    }

    void OnDestroy()
    {
        // Pairs with the registration in Start so the manager stops calling into a destroyed
        // component.
        CSingleton<CSessionEventManager>.Instance.UnregisterEventHandler(ProcessEvent);
    }

    #endregion

    private void Update()
    {
        //处理消息(处理CMsgManager消息队列)
        ExecuteMessages();

        //处理主角逻辑
        _executeMainPlayer();
    }

    /// <summary>
    /// 处理OnPlayerEvent事件
    /// </summary>
    public void ProcessEvent(GameLogic.CSessionEvent e)
    {
        // Only level-up is handled: it plays the level-up effect on the main player's transform,
        // returning early if the player or its GameObject is missing.
        ELogicEvent eType = (ELogicEvent)e.GetEventType();

        switch (eType)
        {
            case ELogicEvent.E_ENTITY_LEVELUP:

                if (CSingleton<CPlayerManager>.Instance.MainPlayer == null)
                {
                    return;
                }

                if (CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject == null)
                {
                    return;
                }

                List<Transform> tf = new List<Transform>();
                tf.Add(CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject.transform);
                MbEffectSystem.MInstance.PlayEffect(tf, (ushort)CEffectTable.ETableIndex.LEVEL_UP, true);
                break;
        }
    }

    /// <summary>
    /// 处理主角
    /// </summary>
    public void _executeMainPlayer()
    {
        if (CSingleton<CPlayerManager>.Instance.MainPlayer == null)
        {
            return;
        }
    }

    public void SendGetSystemTimeToGW()
    {
        if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
        {
            return;
        }

        // While delayed messages are pending, retries in 5 seconds instead of sending; this retry
        // is separate from the 300-second repeat.
        if (CSingleton<CDelayedMsgManager>.Instance.GetDelayedMsgCnt() > 0)
        {
            Invoke("SendGetSystemTimeToGW", 5);
            return;
        }

        CMsgGC2GWReqSystemTime msgReq = new CMsgGC2GWReqSystemTime();
        if (!SendMessage(msgReq, new CMsgGW2GCResSystemTime()))
        {
            CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResSystemTime())");
        }
    }

    /// <summary>
    /// Offline, the handler runs at once; online, it is kept and called by the next time reply,
    /// then cleared.
    /// </summary>
    public void SendCBGetSystemTimeToGW(OnFirstSyncOver onHandler)
    {
        if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
        {
            if (onHandler != null)
            {
                onHandler();
            }
            return;
        }

        CMsgGC2GWReqSystemTime msgReq = new CMsgGC2GWReqSystemTime();
        if (!SendMessage(msgReq, new CMsgGW2GCResSystemTime()))
        {
            CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResSystemTime())");
        }

        // Stored even when sending failed; the next time reply of any origin, including the
        // periodic one, then runs it.
        m_onFirstSyncOver = onHandler;
    }

    /// <summary>
    /// Sends an empty progress string for the main player; the reply is handled by
    /// _OnGW2GCResFinishGuideMsg like a finish.
    /// </summary>
    public void SendResetGuideMsgToGW()
    {
        CMsgGC2GWReqUpdEntityInfo_GuideProcess msgReq = new CMsgGC2GWReqUpdEntityInfo_GuideProcess();
        PTBuf.CEntityInfo_GuideProcess info = new PTBuf.CEntityInfo_GuideProcess();
        info.EntityID = CSingleton<CPlayerManager>.Instance.MainPlayer.InstID;
        info.GuideProcess = string.Empty;
        msgReq.Serialize(ref info);
        if (!SendMessage(msgReq, new CMsgGW2GCResUpdEntityInfo_GuideProcess()))
        {
            CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResUpdEntityInfo_GuideProcess())");
        }
    }

    public void SendFinishGuideMsgToGW(ushort guideID)
    {
        // The progress string is built before the networking check: offline it goes straight to
        // MbGuideSystem, and online an empty result is logged and not sent.
        string guideProgress = CSingleton<CGuideSystem>.Instance.AddGuideProgressStr(guideID);
        if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
        {
            MbGuideSystem.MInstance.OnFinishGuide(guideProgress);
            return;
        }
        else if (string.IsNullOrEmpty(guideProgress))
        {
            CDebugOut.LogError("<SendFinishGuideMsgToGW> guideProgress.IsNullOrEmpty");
            return;
        }

        CMsgGC2GWReqUpdEntityInfo_GuideProcess msgReq = new CMsgGC2GWReqUpdEntityInfo_GuideProcess();
        PTBuf.CEntityInfo_GuideProcess info = new PTBuf.CEntityInfo_GuideProcess();
        info.EntityID = CSingleton<CPlayerManager>.Instance.MainPlayer.InstID;
        info.GuideProcess = guideProgress;
        msgReq.Serialize(ref info);
        if (!SendMessage(msgReq, new CMsgGW2GCResUpdEntityInfo_GuideProcess()))
        {
            CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResUpdEntityInfo_GuideProcess())");
        }
    }

    /// <summary>
    /// 收到从GateWay服务器发来的系统时间
    /// </summary>
    protected void _OnGW2GCResGetSystemTime(CMessageLabel msgLabel, CMessage msg)
    {
        CMsgGW2GCResSystemTime msgRes = (CMsgGW2GCResSystemTime)msg;
        // SystemTime is converted with CTimeUtil.ToDateTime and becomes the shared CServerTime.
        CServerTime.SetSystemTime(CTimeUtil.ToDateTime(msgRes.SystemTime));

        if (m_onFirstSyncOver != null)
        {
            m_onFirstSyncOver();
            m_onFirstSyncOver = null;
        }
    }

    protected void _OnGW2GCResFinishGuideMsg(CMessageLabel msgLabel, CMessage msg)
    {
        CMsgGW2GCResUpdEntityInfo_GuideProcess msgRes = (CMsgGW2GCResUpdEntityInfo_GuideProcess)msg;
        // A non-success result is logged through Err2Str and the guide system is left unchanged.
        if (msgRes.Result != (int)EnumEntitySystemErr.Success)
        {
            CDebugOut.LogError(string.Format("<_OnGW2GCResGetSystemTime> : msgRes.Result = {0}",
                CEntitySystemErr.Err2Str(msgRes.Result)));
            return;
        }

        PTBuf.CEntityInfo_GuideProcess info = new PTBuf.CEntityInfo_GuideProcess();
        msgRes.Deserialize(ref info);
        MbGuideSystem.MInstance.OnFinishGuide(info.GuideProcess);
    }
}

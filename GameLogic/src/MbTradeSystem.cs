/*
 * Hosts a Unity component that, once started, installs this file's message factory, passes the
 * gateway client's TcpClient to Initialize, calls ExecuteMessages every frame, and forwards booth,
 * warehouse and deal-monitor panel requests to a script object created from a type name. The same
 * file declares the trade messages: echo-style account checks built on CEchoMessage, and booth and
 * advert-list pairs built on CBufMessage. The factory at the end registers one response object per
 * key, and each key must equal the values that class passes to its base constructor. Access goes
 * through a static instance that Awake fills and the getter creates on demand.
 */
using System;
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using BrivaNex.Network;
using TalriTia.Framework;
using GameLogic;

public class MbTradeSystem : CMonoBehaviour
{
    /// <summary>
    /// Created in Start; every caller checks it for null, so panel calls made before Start, or
    /// after a failed script creation, do nothing.
    /// </summary>
    private CLSScriptInstance scriptInstanceBooth;

    /// <summary>
    /// Set by Awake or created lazily by MInstance; a later Awake replaces it, so the last
    /// component to wake wins.
    /// </summary>
    private static MbTradeSystem m_instance = null;
    public static MbTradeSystem MInstance
    {
        get
        {
            // When nothing has woken yet, a warning is logged and a new GameObject with this
            // component is created. AddComponent runs Awake immediately, which already stores the
            // instance, so the assignment stores the same object a second time.
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbTradeSystem m_instance == null");
                m_instance = new GameObject("MbTradeSystem").AddComponent<MbTradeSystem>();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Registers this component as the shared instance without checking for an existing one.
    /// </summary>
    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Writes ECHO on the shared instance, which is this component unless a later Awake
        // replaced it.
        MInstance.ECHO = (ushort)GameServer.MSGID.MSGTRADE_ECHO;
        // This resolves to the CMsgFactory subclass declared below, because a global-namespace
        // type is found before types imported by using directives. It is assigned before
        // Initialize receives the gateway TcpClient.
        MsgExecute.MsgFactory = new CMsgFactory();
        Initialize(CSingleton<CGatewayServerClt>.Instance.TcpClient);
        // The script object is created last, after the message setup; if its construction throws,
        // the field stays null and every later script call is skipped.
        scriptInstanceBooth = new CLSScriptInstance("LSScripts.LSBoothSystem");
    }

    // Update is called once per frame
    void Update()
    {
        // Messages are executed before the script's per-frame hook, so C_OnUpdate runs after this
        // frame's messages.
        ExecuteMessages();

        if (null != scriptInstanceBooth)
        {
            scriptInstanceBooth.CallMethod("C_OnUpdate", null, null);
        }
    }

    /// <summary>
    /// Forwards to C_OnLoadHomeData with no arguments; null type and argument arrays are used
    /// throughout for parameterless script methods.
    /// </summary>
    public void OnLoadHomeData()
    {
        if (null != scriptInstanceBooth)
        {
            scriptInstanceBooth.CallMethod("C_OnLoadHomeData", null, null);
        }
    }

    public void ShowBooth()
    {
        // The main player's ID is read before the script check, so MainPlayer must be set even
        // when the script is missing.
        ulong playerID = CSingleton<CPlayerManager>.Instance.MainPlayer.InstID;
        if (null != scriptInstanceBooth)
        {
            // The type array and value array line up position by position: one ulong type for the
            // one player ID.
            scriptInstanceBooth.CallMethod("C_ShowBoothPanel",
                new Type[] { typeof(ulong) }, new object[] { playerID });
        }
    }

    public void ShowWareHouse(bool isTrade)
    {
        if (null != scriptInstanceBooth)
        {
            // isTrade is passed unchanged as the panel's single bool argument.
            scriptInstanceBooth.CallMethod("C_ShowWarehousePanel",
                new Type[] { typeof(bool) }, new object[] { isTrade });
        }
    }

    public void ShowDealMonitor()
    {
        if (null != scriptInstanceBooth)
        {
            scriptInstanceBooth.CallMethod("C_ShowDealMonitorPanel", null, null);
        }
    }
}

/// <summary>
/// Echo messages take a message group and a sub-ID instead of the three routing values that
/// CBufMessage uses. The request takes its sub-ID from the S2C echo enum and the response from the
/// C2S one. The factory registers the response under that same C2S value, so the two must stay
/// matched.
/// </summary>
[Serializable]
public class CMsgC2SReqVerifyNamePwd : CEchoMessage<PTBuf.CAccountVerify>
{
    public CMsgC2SReqVerifyNamePwd()
        : base((ushort)GameServer.MSGID.MSGTRADE_G_ECHO,
            (ushort)GameServer.S2CMSGTRADEUI_ECHOBASE.S2CMSGTRADEUI_ECHOBASE_VERIFYNAMEPWD)
    {
    }
}
[Serializable]
public class CMsgS2CResVerifyNamePwd : CEchoMessage<PTBuf.CAccountVerify>
{
    public CMsgS2CResVerifyNamePwd()
        : base((ushort)GameServer.MSGID.MSGTRADE_C_ECHO,
            (ushort)GameServer.C2SMSGTRADEUI_ECHOBASE.C2SMSGTRADEUI_ECHOBASE_VERIFYNAMEPWD)
    {
    }
}
/// <summary>
/// Insert follows the same cross-enum pattern as verify, with INSERTNAMEPWD on both sides and
/// CAccountVerify as the payload.
/// </summary>
[Serializable]
public class CMsgC2SReqInsertNamePwd : CEchoMessage<PTBuf.CAccountVerify>
{
    public CMsgC2SReqInsertNamePwd()
        : base((ushort)GameServer.MSGID.MSGTRADE_G_ECHO,
            (ushort)GameServer.S2CMSGTRADEUI_ECHOBASE.S2CMSGTRADEUI_ECHOBASE_INSERTNAMEPWD)
    {
    }
}
[Serializable]
public class CMsgS2CResInsertNamePwd : CEchoMessage<PTBuf.CAccountVerify>
{
    public CMsgS2CResInsertNamePwd()
        : base((ushort)GameServer.MSGID.MSGTRADE_C_ECHO,
            (ushort)GameServer.C2SMSGTRADEUI_ECHOBASE.C2SMSGTRADEUI_ECHOBASE_INSERTNAMEPWD)
    {
    }
}

/// <summary>
/// Booth requests all go to ERLANG_GW under MSGTRADE_G, and their responses are built under
/// MSGTRADE_C. Each pair shares one sub-command name and the CEntityBooth payload, so only the
/// sub-command separates get, add, Upd, Buy and Har.
/// </summary>
[Serializable]
public class CMsgGC2GWReqGetEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGC2GWReqGetEntityBooth()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_GETENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGW2GCResGetEntityBooth()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqAddEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGC2GWReqAddEntityBooth()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_ADDENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGW2GCResAddEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGW2GCResAddEntityBooth()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_ADDENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqUpdEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGC2GWReqUpdEntityBooth()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_UPDENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGW2GCResUpdEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGW2GCResUpdEntityBooth()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_UPDENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqBuyEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGC2GWReqBuyEntityBooth()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_BUYENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGW2GCResBuyEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGW2GCResBuyEntityBooth()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_BUYENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqHarEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGC2GWReqHarEntityBooth()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_HARENTITYBOOTH)
    {
    }
}

[Serializable]
public class CMsgGW2GCResHarEntityBooth : CBufMessage<PTBuf.CEntityBooth>
{
    public CMsgGW2GCResHarEntityBooth()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_HARENTITYBOOTH)
    {
    }
}

/// <summary>
/// The list request and response carry CEntityBoothList rather than a single booth.
/// </summary>
[Serializable]
public class CMsgGC2GWReqGetEntityBoothList : CBufMessage<PTBuf.CEntityBoothList>
{
    public CMsgGC2GWReqGetEntityBoothList()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_GETENTITYBOOTHLIST)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetEntityBoothList : CBufMessage<PTBuf.CEntityBoothList>
{
    public CMsgGW2GCResGetEntityBoothList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYBOOTHLIST)
    {
    }
}

/// <summary>
/// The advert list is the only trade request addressed to ERLANG_CT instead of ERLANG_GW, yet its
/// response is still built with ERLANG_CLIENT under MSGTRADE_C.
/// </summary>
[Serializable]
public class CMsgGC2CTReqGetEntityAdvertList : CBufMessage<PTBuf.CEntityAdvertList>
{
    public CMsgGC2CTReqGetEntityAdvertList()
        : base((byte)GameServer.FROMGATE.ERLANG_CT, (byte)GameServer.MSGID.MSGTRADE_G,
            (ushort)GameServer.C2SMSGTRADE.C2SMSGTRADE_GETENTITYADVERTLIST)
    {
    }
}

[Serializable]
public class CMsgCT2GCResGetEntityAdvertList : CBufMessage<PTBuf.CEntityAdvertList>
{
    public CMsgCT2GCResGetEntityAdvertList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C,
            (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYADVERTLIST)
    {
    }
}

/// <summary>
/// Every registration is keyed on ERLANG_CLIENT or the MSGTRADE_C_ECHO group, so only reply classes
/// are registered; request classes are sent but never looked up here.
/// </summary>
public class CMsgFactory : TalriTia.Framework.CMsgFactory
{
    public CMsgFactory()
    {
        // Echo replies use the three-argument overload, keyed on the group and the C2S echo
        // sub-ID, matching what CMsgS2CResVerifyNamePwd and CMsgS2CResInsertNamePwd pass to
        // CEchoMessage.
        AddMsgObject((ushort)(GameServer.MSGID.MSGTRADE_C_ECHO),
            (ushort)GameServer.C2SMSGTRADEUI_ECHOBASE.C2SMSGTRADEUI_ECHOBASE_VERIFYNAMEPWD,
            new CMsgS2CResVerifyNamePwd());
        AddMsgObject((ushort)(GameServer.MSGID.MSGTRADE_C_ECHO),
            (ushort)GameServer.C2SMSGTRADEUI_ECHOBASE.C2SMSGTRADEUI_ECHOBASE_INSERTNAMEPWD,
            new CMsgS2CResInsertNamePwd());

        // Each gate key repeats the TOGATE, MSGID and S2C values its class passes to the base
        // constructor. For example, CMsgGW2GCResLogin is built with AUTHENTICATE3 and registered
        // under AUTHENTICATE3, not under the AUTHENTICATE name its request uses.
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE, new CMsgLG2GCResLogin());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHENTICATE3, new CMsgGW2GCResLogin());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHENTICATE5, new CMsgGW2GCResEnter());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE3, new CMsgGW2GCResLogout());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE5, new CMsgGW2GCResGetEntityInfoList());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_MODIFY3, new CMsgMS2GCResAddNameInfo());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_MODIFY5, new CMsgGW2GCResAddEntityInfo());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_UPGRADE3, new CMsgGW2GCResGetReconnectKey());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C, (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_UPGRADE5, new CMsgGW2GCResReconnect());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGCOMMAND_C, (ushort)GameServer.S2CMSGCOMMAND.S2CMSGCOMMAND_COMMAND, new CMsgGW2GCResCommand());

        // Entity value replies are keyed on the S2C names ADJUSTDATA5, 7, 9 through 17 that the
        // response classes use, not on the C2S names of their requests. For example, the Lv
        // request is ADJUSTDATA3 but its reply key is ADJUSTDATA5.
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA5, new CMsgGW2GCResAddEntityInfo_Lv());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA5, new CMsgGW2GCResAddEntityInfo_Lv());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA7, new CMsgGW2GCResAddEntityInfo_Exp());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA9, new CMsgGW2GCResAddEntityInfo_Energy());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA11, new CMsgGW2GCResAddEntityInfo_Stamina());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA13, new CMsgGW2GCResAddEntityInfo_Coin());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA15, new CMsgGW2GCResAddEntityInfo_Diamond());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA17, new CMsgGW2GCResAddEntityInfo_VIPLv());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C, (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_UPDATEDATA3, new CMsgGW2GCResUpdEntityInfo_GuideProcess());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSYSTEMTIME_C, (ushort)GameServer.S2CMSGSYSTEMTIME.S2CMSGSYSTEMTIME_QUERYDATA3, new CMsgGW2GCResSystemTime());

        // Item exchange replies are keyed on the suffixed S2C names ADD5, DEL5 and GETINFOLIST3.
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C, (ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_ADD5, new CMsgGW2GCResBuyItemInfo());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C, (ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_DEL5, new CMsgGW2GCResSelItemInfo());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C, (ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_GETINFOLIST3, new CMsgGW2GCResGetItemInfoList());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C, (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_DEL3, new CMsgGW2GCResDelTaskInfo());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C, (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_GETINFOLIST3, new CMsgGW2GCResGetTaskInfoList());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C, (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_GENERATELIST3, new CMsgGW2GCResGenTaskInfoList());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C, (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_COMPLETE3, new CMsgGW2GCResComTaskInfoList());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGMAIL_C, (ushort)GameServer.S2CMSGMAIL.S2CMSGMAIL_GETMAINLIST3, new CMsgGW2GCResGetEntityMail());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGMAIL_C, (ushort)GameServer.S2CMSGMAIL.S2CMSGMAIL_GETMAINROWS3, new CMsgGW2GCResGetEntityMailList());

        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C, (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_GETMAINLIST3, new CMsgGW2GCResGetEntityScene());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C, (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_PURBASEINFO3, new CMsgGW2GCResBuySceneObject());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C, (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_SELLINFO3, new CMsgGW2GCResSelSceneObject());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C, (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_HARINFO3, new CMsgGW2GCResHarSceneObject());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C, (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_FEDINFO3, new CMsgGW2GCResFedSceneObject());

        // Device replies reuse the sub-command names of their requests, so here the key name and
        // the request name are the same.
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
            (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_GETINFOLIST, new CMsgGW2GCResGetDeviceInfoList());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
            (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_ULK, new CMsgGW2GCResUlkDeviceInfo());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
            (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_MAKPRODUCT, new CMsgGW2GCResMakProductInfo());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
            (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_HARPRODUCT, new CMsgGW2GCResHarProductInfo());

        // The trade replies come last; the advert list reply is keyed on ERLANG_CLIENT like the
        // rest, even though its request goes to ERLANG_CT.
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYBOOTH, new CMsgGW2GCResGetEntityBooth());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_ADDENTITYBOOTH, new CMsgGW2GCResAddEntityBooth());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_UPDENTITYBOOTH, new CMsgGW2GCResUpdEntityBooth());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_BUYENTITYBOOTH, new CMsgGW2GCResBuyEntityBooth());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_HARENTITYBOOTH, new CMsgGW2GCResHarEntityBooth());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYBOOTHLIST, new CMsgGW2GCResGetEntityBoothList());
        AddMsgObject((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYADVERTLIST, new CMsgCT2GCResGetEntityAdvertList());
    }
}

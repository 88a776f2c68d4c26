/*
 * Declares the login and session messages. The first pair goes to the login endpoint (ERLANG_LG,
 * MSGGATE_L) with platform, channel and account key, and its reply carries CGatewayInfo. The
 * others go to the gateway (ERLANG_GW, MSGGATE_G) for authentication, entering, logout and entity
 * listing, plus a name registration sent to ERLANG_MS. The request and response of each pair share
 * a sub-command name, except the gateway login, which is sent as AUTHENTICATE and paired with
 * AUTHENTICATE3.
 */
using System;
using TalriTia.Utility;
using PTBuf;

/// <summary>
/// The request carries three strings after the CGatewayInfo base part, while its reply carries only
/// the base part.
/// </summary>
[Serializable]
public class CMsgGC2LGReqLogin : CBufMessage<CGatewayInfo>
{
    /// <summary>
    /// All three string fields default to empty, so a request sent without setting them still has
    /// three non-null strings to write.
    /// </summary>
    private string m_Platform = string.Empty;
    public string Platform
    {
        get { return m_Platform; }
        set { m_Platform = value; }
    }

    private string m_Channel = string.Empty;
    public string Channel
    {
        get { return m_Channel; }
        set { m_Channel = value; }
    }

    private string m_AccountKey = string.Empty;
    public string AccountKey
    {
        get { return m_AccountKey; }
        set { m_AccountKey = value; }
    }

    public CMsgGC2LGReqLogin()
        : base((byte)GameServer.FROMGATE.ERLANG_LG, (byte)GameServer.MSGID.MSGGATE_L,
        (ushort)GameServer.C2SMSGGATE.C2SMSGGATE_AUTHORIZE)
    {
    }

    /// <summary>
    /// The read order Platform, Channel, AccountKey must match _Serialize; reordering either side
    /// shifts every field after it.
    /// </summary>
    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_Platform);
        stream.Read(ref m_Channel);
        stream.Read(ref m_AccountKey);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_Platform);
        stream.Write(m_Channel);
        stream.Write(m_AccountKey);
        return true;
    }
}
[Serializable]
public class CMsgLG2GCResLogin : CBufMessage<CGatewayInfo>
{
    public CMsgLG2GCResLogin()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE)
    {
    }
}

/// <summary>
/// The gateway login sends the CAccountVerify payload with a ClientVersion string appended after
/// it.
/// </summary>
[Serializable]
public class CMsgGC2GWReqLogin : CBufMessage<CAccountVerify>
{
    private string m_ClientVersion = string.Empty;
    public string ClientVersion
    {
        get { return m_ClientVersion; }
        set { m_ClientVersion = value; }
    }

    public CMsgGC2GWReqLogin()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGGATE_G,
        (ushort)GameServer.C2SMSGGATE.C2SMSGGATE_AUTHENTICATE)
    {
    }

    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_ClientVersion);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_ClientVersion);
        return true;
    }
}
[Serializable]
public class CMsgGW2GCResLogin : CBufMessage<CAccountVerify>
{
    public CMsgGW2GCResLogin()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHENTICATE3)
    {
    }
}

/// <summary>
/// The enter request and its reply both carry CEntityInfo under the same AUTHENTICATE5 name, in the
/// MSGGATE group rather than the entity groups.
/// </summary>
[Serializable]
public class CMsgGC2GWReqEnter : CBufMessage<CEntityInfo>
{
    public CMsgGC2GWReqEnter()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGGATE_G,
        (ushort)GameServer.C2SMSGGATE.C2SMSGGATE_AUTHENTICATE5)
    {
    }
}
[Serializable]
public class CMsgGW2GCResEnter : CBufMessage<CEntityInfo>
{
    public CMsgGW2GCResEnter()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHENTICATE5)
    {
    }
}

/// <summary>
/// Logout uses the AUTHORIZE3 name in MSGGATE_G, which is distinct from the login endpoint's plain
/// AUTHORIZE, and carries the same CAccountVerify type as the gateway login.
/// </summary>
[Serializable]
public class CMsgGC2GWReqLogout : CBufMessage<CAccountVerify>
{
    public CMsgGC2GWReqLogout()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGGATE_G,
        (ushort)GameServer.C2SMSGGATE.C2SMSGGATE_AUTHORIZE3)
    {
    }
}
[Serializable]
public class CMsgGW2GCResLogout : CBufMessage<CAccountVerify>
{
    public CMsgGW2GCResLogout()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE3)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqGetEntityInfoList : CBufMessage<CEntityInfoList>
{
    public CMsgGC2GWReqGetEntityInfoList()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGGATE_G,
        (ushort)GameServer.C2SMSGGATE.C2SMSGGATE_AUTHORIZE5)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetEntityInfoList : CBufMessage<CEntityInfoList>
{
    public CMsgGW2GCResGetEntityInfoList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE5)
    {
    }
}

/// <summary>
/// Name registration is the only message here addressed to ERLANG_MS, though it still uses the
/// MSGGATE group and MODIFY3 on both sides.
/// </summary>
[Serializable]
public class CMsgGC2MSReqAddNameInfo : CBufMessage<CNameInfo>
{
    public CMsgGC2MSReqAddNameInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_MS, (byte)GameServer.MSGID.MSGGATE_G,
        (ushort)GameServer.C2SMSGGATE.C2SMSGGATE_MODIFY3)
    {
    }
}
[Serializable]
public class CMsgMS2GCResAddNameInfo : CBufMessage<CNameInfo>
{
    public CMsgMS2GCResAddNameInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_MODIFY3)
    {
    }
}

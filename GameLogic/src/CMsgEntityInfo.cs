/*
 * Declares client/gateway messages for entity data: fetching the whole CEntityInfo, adjusting
 * single values (Lv, Exp, Energy, Stamina, Coin, Diamond, VIPLv), updating GuideProcess, and
 * querying the system time. Except for the full fetch and the time query, requests go under
 * MSGENTITYSIMPLEINFO_G and responses under MSGENTITYSIMPLEINFO_C, each pair typed on one PTBuf
 * class. The enum names differ within a pair: a request built on C2S ADJUSTDATAn is paired with a
 * response built on S2C ADJUSTDATA(2n-1), so the factory must register responses under the S2C
 * name.
 */
using System;
using TalriTia.Utility;
using TalriTia.Framework;
using PTBuf;

/// <summary>
/// The full fetch uses the MSGENTITYINFO groups and the same GETDATA name on both sides, unlike the
/// single-value messages below.
/// </summary>
[Serializable]
class CMsgGC2GWReqGetEntityInfo : CBufMessage<CEntityInfo>
{
    public CMsgGC2GWReqGetEntityInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYINFO_G,
        (ushort)GameServer.C2SMSGENTITYINFO.C2SMSGENTITYINFO_GETDATA)
    {
    }
}

[Serializable]
class CMsgGW2GCResGetEntityInfo : CBufMessage<CEntityInfo>
{
    public CMsgGW2GCResGetEntityInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYINFO_C,
        (ushort)GameServer.S2CMSGENTITYINFO.S2CMSGENTITYINFO_GETDATA)
    {
    }
}

/// <summary>
/// This shows the pairing rule: the Lv request uses C2S ADJUSTDATA3 and its response uses S2C
/// ADJUSTDATA5, that is 2×3−1.
/// </summary>
[Serializable]
class CMsgGC2GWReqAddEntityInfo_Lv : CBufMessage<CEntityInfo_Lv>
{
    public CMsgGC2GWReqAddEntityInfo_Lv()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA3)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_Lv : CBufMessage<CEntityInfo_Lv>
{
    public CMsgGW2GCResAddEntityInfo_Lv()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA5)
    {
    }
}

[Serializable]
class CMsgGC2GWReqAddEntityInfo_Exp : CBufMessage<CEntityInfo_Exp>
{
    public CMsgGC2GWReqAddEntityInfo_Exp()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA4)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_Exp : CBufMessage<CEntityInfo_Exp>
{
    public CMsgGW2GCResAddEntityInfo_Exp()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA7)
    {
    }
}

/// <summary>
/// C2S ADJUSTDATA5 here belongs to the request enum and has nothing to do with the S2C ADJUSTDATA5
/// used by the Lv response; the names only coincide across the two enums.
/// </summary>
[Serializable]
class CMsgGC2GWReqAddEntityInfo_Energy : CBufMessage<CEntityInfo_Energy>
{
    public CMsgGC2GWReqAddEntityInfo_Energy()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA5)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_Energy : CBufMessage<CEntityInfo_Energy>
{
    public CMsgGW2GCResAddEntityInfo_Energy()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA9)
    {
    }
}

[Serializable]
class CMsgGC2GWReqAddEntityInfo_Stamina : CBufMessage<CEntityInfo_Stamina>
{
    public CMsgGC2GWReqAddEntityInfo_Stamina()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA6)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_Stamina : CBufMessage<CEntityInfo_Stamina>
{
    public CMsgGW2GCResAddEntityInfo_Stamina()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA11)
    {
    }
}

[Serializable]
class CMsgGC2GWReqAddEntityInfo_Coin : CBufMessage<CEntityInfo_Coin>
{
    public CMsgGC2GWReqAddEntityInfo_Coin()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA7)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_Coin : CBufMessage<CEntityInfo_Coin>
{
    public CMsgGW2GCResAddEntityInfo_Coin()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA13)
    {
    }
}

[Serializable]
class CMsgGC2GWReqAddEntityInfo_Diamond : CBufMessage<CEntityInfo_Diamond>
{
    public CMsgGC2GWReqAddEntityInfo_Diamond()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA8)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_Diamond : CBufMessage<CEntityInfo_Diamond>
{
    public CMsgGW2GCResAddEntityInfo_Diamond()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA15)
    {
    }
}

/// <summary>
/// VIPLv ends the adjust series, pairing C2S ADJUSTDATA9 with S2C ADJUSTDATA17.
/// </summary>
[Serializable]
class CMsgGC2GWReqAddEntityInfo_VIPLv : CBufMessage<CEntityInfo_VIPLv>
{
    public CMsgGC2GWReqAddEntityInfo_VIPLv()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_ADJUSTDATA9)
    {
    }
}
[Serializable]
class CMsgGW2GCResAddEntityInfo_VIPLv : CBufMessage<CEntityInfo_VIPLv>
{
    public CMsgGW2GCResAddEntityInfo_VIPLv()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_ADJUSTDATA17)
    {
    }
}

/// <summary>
/// GuideProcess uses the UPDATEDATA names instead, pairing C2S UPDATEDATA1 with S2C UPDATEDATA3, so
/// the 2n−1 rule does not apply.
/// </summary>
[Serializable]
class CMsgGC2GWReqUpdEntityInfo_GuideProcess : CBufMessage<CEntityInfo_GuideProcess>
{
    public CMsgGC2GWReqUpdEntityInfo_GuideProcess()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_G,
        (ushort)GameServer.C2SMSGENTITYSIMPLEINFO.C2SMSGENTITYSIMPLEINFO_UPDATEDATA1)
    {
    }
}
[Serializable]
class CMsgGW2GCResUpdEntityInfo_GuideProcess : CBufMessage<CEntityInfo_GuideProcess>
{
    public CMsgGW2GCResUpdEntityInfo_GuideProcess()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
        (ushort)GameServer.S2CMSGENTITYSIMPLEINFO.S2CMSGENTITYSIMPLEINFO_UPDATEDATA3)
    {
    }
}

/// <summary>
/// Built on CBufMessage&lt;CEntityInfo&gt;, so whatever that base serializes comes before the
/// SystemTime string on the wire.
/// </summary>
[Serializable]
class CMsgGC2GWReqSystemTime : CBufMessage<CEntityInfo>
{
    /// <summary>
    /// Starts as an empty string rather than null, so an unset request still has a string to write.
    /// </summary>
    private string m_SystemTime = string.Empty;
    public string SystemTime
    {
        get { return m_SystemTime; }
        set { m_SystemTime = value; }
    }

    public CMsgGC2GWReqSystemTime()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGSYSTEMTIME_G,
        (ushort)GameServer.C2SMSGSYSTEMTIME.C2SMSGSYSTEMTIME_QUERYDATA3)
    {
    }

    /// <summary>
    /// The base part is read first and the string second, exactly as _Serialize writes them.
    /// </summary>
    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_SystemTime);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_SystemTime);
        return true;
    }
}
/// <summary>
/// Derives from CNetMessage rather than CBufMessage&lt;CEntityInfo&gt;, so its layout is the
/// CNetMessage part plus the string and does not match the request's layout.
/// </summary>
[Serializable]
class CMsgGW2GCResSystemTime : CNetMessage
{
    private string m_SystemTime = string.Empty;
    public string SystemTime
    {
        get { return m_SystemTime; }
        set { m_SystemTime = value; }
    }

    public CMsgGW2GCResSystemTime()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSYSTEMTIME_C,
        (ushort)GameServer.S2CMSGSYSTEMTIME.S2CMSGSYSTEMTIME_QUERYDATA3)
    {
    }

    /// <summary>
    /// Reads the string back into m_SystemTime after the base part, replacing the empty default.
    /// </summary>
    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_SystemTime);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_SystemTime);
        return true;
    }
}

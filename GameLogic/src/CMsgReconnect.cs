/*
 * Declares three gate message types on CBufMessage that share gate TOGATE.ERLANG_CLIENT and
 * message ID MSGGATE_C, each with its own S2CMSGGATE sub-ID and payload type.
 */
using System;
using TalriTia.Utility;
using TalriTia.Framework;
using PTBuf;

[Serializable]
public class CMsgGW2GCResAddEntityInfo : CBufMessage<CEntityInfo>
{
    public CMsgGW2GCResAddEntityInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_MODIFY5)
    {
    }
}

/// <summary>
/// Shares the UPGRADE sub-ID family with CMsgGW2GCResReconnect (UPGRADE3 here, UPGRADE5 there) but
/// carries CAccountVerify_AccountKey instead of CAccountVerify, so the sub-ID decides which type
/// the body is read as.
/// </summary>
[Serializable]
public class CMsgGW2GCResGetReconnectKey : CBufMessage<CAccountVerify_AccountKey>
{
    public CMsgGW2GCResGetReconnectKey()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_UPGRADE3)
    {
    }
}

[Serializable]
public class CMsgGW2GCResReconnect : CBufMessage<CAccountVerify>
{
    public CMsgGW2GCResReconnect()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
        (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_UPGRADE5)
    {
    }
}

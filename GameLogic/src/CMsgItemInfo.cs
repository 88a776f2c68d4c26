/*
 * Declares the client/gateway item exchange messages: Buy and Sel of a single CItemInfo, and
 * fetching a CItemInfoList, all under the MSGEXCHANGE groups. Buy is sent as ADD and paired with
 * ADD5, Sel as DEL and DEL5, and the list as GETINFOLIST and GETINFOLIST3. The factory keys each
 * response on those suffixed S2C names.
 */
using System;
using TalriTia.Utility;
using PTBuf;

[Serializable]
class CMsgGC2GWReqBuyItemInfo : CBufMessage<CItemInfo>
{
    public CMsgGC2GWReqBuyItemInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGEXCHANGE_G,
        (ushort)GameServer.C2SMSGEXCHANGE.C2SMSGEXCHANGE_ADD)
    {
    }
}

[Serializable]
class CMsgGW2GCResBuyItemInfo : CBufMessage<CItemInfo>
{
    public CMsgGW2GCResBuyItemInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C,
        (ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_ADD5)
    {
    }
}

/// <summary>
/// Sel reuses the same CItemInfo payload as Buy; only the DEL sub-command tells them apart.
/// </summary>
[Serializable]
class CMsgGC2GWReqSelItemInfo : CBufMessage<CItemInfo>
{
    public CMsgGC2GWReqSelItemInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGEXCHANGE_G,
        (ushort)GameServer.C2SMSGEXCHANGE.C2SMSGEXCHANGE_DEL)
    {
    }
}

[Serializable]
class CMsgGW2GCResSelItemInfo : CBufMessage<CItemInfo>
{
    public CMsgGW2GCResSelItemInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C,
        (ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_DEL5)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqGetItemInfoList : CBufMessage<CItemInfoList>
{
    public CMsgGC2GWReqGetItemInfoList()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGEXCHANGE_G,
        (ushort)GameServer.C2SMSGEXCHANGE.C2SMSGEXCHANGE_GETINFOLIST)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetItemInfoList : CBufMessage<CItemInfoList>
{
    public CMsgGW2GCResGetItemInfoList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C,
        (ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_GETINFOLIST3)
    {
    }
}

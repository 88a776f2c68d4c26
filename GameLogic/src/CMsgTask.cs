/*
 * Declares four task message types on CBufMessage. Each passes gate TOGATE.ERLANG_CLIENT, message
 * ID MSGTASK_C and its own S2CMSGTASK sub-ID.
 */
using System;
using TalriTia.Utility;
using TalriTia.Framework;
using PTBuf;

/// <summary>
/// Carries a single CTaskInfo, unlike the list replies below.
/// </summary>
[Serializable]
public class CMsgGW2GCResDelTaskInfo : CBufMessage<CTaskInfo>
{
    public CMsgGW2GCResDelTaskInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C,
        (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_DEL3)
    {
    }
}

/// <summary>
/// This class and the two below all carry CTaskInfoList. Only the sub-ID (GETINFOLIST3,
/// GENERATELIST3 or COMPLETE3) tells a receiver which list it holds.
/// </summary>
[Serializable]
public class CMsgGW2GCResGetTaskInfoList : CBufMessage<CTaskInfoList>
{
    public CMsgGW2GCResGetTaskInfoList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C,
        (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_GETINFOLIST3)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGenTaskInfoList : CBufMessage<CTaskInfoList>
{
    public CMsgGW2GCResGenTaskInfoList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C,
        (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_GENERATELIST3)
    {
    }
}

[Serializable]
public class CMsgGW2GCResComTaskInfoList : CBufMessage<CTaskInfoList>
{
    public CMsgGW2GCResComTaskInfoList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTASK_C,
        (ushort)GameServer.S2CMSGTASK.S2CMSGTASK_COMPLETE3)
    {
    }
}

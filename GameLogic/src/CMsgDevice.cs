/*
 * Declares the client/gateway device messages: getting the info list, Ulk, and the Mak and Har
 * product pairs. The list and Ulk pairs derive from CBufMessage and carry a PTBuf payload type
 * with no fields of their own. The Mak and Har pairs derive from CNetMessage and serialize plain
 * fields by hand. Every request is built with FROMGATE.ERLANG_GW and MSGDEVICE_G, and every
 * response with TOGATE.ERLANG_CLIENT and MSGDEVICE_C. Each pair uses the same sub-command name in
 * its C2S and S2C enum.
 */
using System;
using TalriTia.Utility;
using TalriTia.Framework;
using PTBuf;

/// <summary>
/// Request and response both carry CDeviceInfoList; only the routing values in the constructor tell
/// them apart.
/// </summary>
[Serializable]
public class CMsgGC2GWReqGetDeviceInfoList : CBufMessage<CDeviceInfoList>
{
    public CMsgGC2GWReqGetDeviceInfoList()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGDEVICE_G,
        (ushort)GameServer.C2SMSGDEVICE.C2SMSGDEVICE_GETINFOLIST)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetDeviceInfoList : CBufMessage<CDeviceInfoList>
{
    public CMsgGW2GCResGetDeviceInfoList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
        (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_GETINFOLIST)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqUlkDeviceInfo : CBufMessage<CDeviceInfo>
{
    public CMsgGC2GWReqUlkDeviceInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGDEVICE_G,
        (ushort)GameServer.C2SMSGDEVICE.C2SMSGDEVICE_ULK)
    {
    }
}

[Serializable]
public class CMsgGW2GCResUlkDeviceInfo : CBufMessage<CDeviceInfo>
{
    public CMsgGW2GCResUlkDeviceInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
        (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_ULK)
    {
    }
}

/// <summary>
/// After the base part, the wire layout is DeviceID then ProductID, each a ushort, and _Serialize
/// and _Deserialize must keep this order in step.
/// </summary>
[Serializable]
public class CMsgGC2GWReqMakProductInfo : CNetMessage
{
    private ushort m_DeviceID;
    public ushort DeviceID
    {
        get { return m_DeviceID; }
        set { m_DeviceID = value; }
    }

    private ushort m_ProductID;
    public ushort ProductID
    {
        get { return m_ProductID; }
        set { m_ProductID = value; }
    }

    public CMsgGC2GWReqMakProductInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGDEVICE_G,
        (ushort)GameServer.C2SMSGDEVICE.C2SMSGDEVICE_MAKPRODUCT)
    {
    }

    /// <summary>
    /// The base fields are read first, which leaves the stream positioned at DeviceID.
    /// </summary>
    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_DeviceID);
        stream.Read(ref m_ProductID);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_DeviceID);
        stream.Write(m_ProductID);
        return true;
    }
}

/// <summary>
/// The reply body is one short written after the base part and read back into Result at the same
/// position.
/// </summary>
[Serializable]
public class CMsgGW2GCResMakProductInfo : CNetMessage
{
    private short m_Result;
    public short Result
    {
        get { return m_Result; }
        set { m_Result = value; }
    }

    public CMsgGW2GCResMakProductInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
        (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_MAKPRODUCT)
    {
    }

    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_Result);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_Result);
        return true;
    }
}

/// <summary>
/// This has the same layout as the Mak request, but the second ushort is SlotIdx instead of
/// ProductID, so only the HARPRODUCT sub-command tells a receiver which field it is reading.
/// </summary>
[Serializable]
public class CMsgGC2GWReqHarProductInfo : CNetMessage
{
    private ushort m_DeviceID;
    public ushort DeviceID
    {
        get { return m_DeviceID; }
        set { m_DeviceID = value; }
    }

    private ushort m_SlotIdx;
    public ushort SlotIdx
    {
        get { return m_SlotIdx; }
        set { m_SlotIdx = value; }
    }

    public CMsgGC2GWReqHarProductInfo()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGDEVICE_G,
        (ushort)GameServer.C2SMSGDEVICE.C2SMSGDEVICE_HARPRODUCT)
    {
    }

    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_DeviceID);
        stream.Read(ref m_SlotIdx);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_DeviceID);
        stream.Write(m_SlotIdx);
        return true;
    }
}

/// <summary>
/// Mirrors the Mak response with one short after the base part; only the HARPRODUCT sub-command
/// tells the two apart.
/// </summary>
[Serializable]
public class CMsgGW2GCResHarProductInfo : CNetMessage
{
    private short m_Result;
    public short Result
    {
        get { return m_Result; }
        set { m_Result = value; }
    }

    public CMsgGW2GCResHarProductInfo()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C,
        (ushort)GameServer.S2CMSGDEVICE.S2CMSGDEVICE_HARPRODUCT)
    {
    }

    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_Result);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_Result);
        return true;
    }
}

/*
 * Declares scene message types on CBufMessage with CEntityScene or CSceneObject payloads. Request
 * classes pass FROMGATE.ERLANG_GW and MSGSCENE_G, and reply classes pass TOGATE.ERLANG_CLIENT and
 * MSGSCENE_C, each with its own sub-ID. The Sel and Har replies derive from
 * CSceneObjectItemMessage, which adds a length-prefixed byte block after the scene object and
 * parses it as CItemInfo on request.
 */
using System;
using System.IO;
using TalriTia.Utility;
using TalriTia.Framework;
using PTBuf;

[Serializable]
public class CMsgGC2GWReqGetEntityScene : CBufMessage<CEntityScene>
{
    public CMsgGC2GWReqGetEntityScene()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGSCENE_G,
        (ushort)GameServer.C2SMSGSCENE.C2SMSGSCENE_GETMAINLIST)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetEntityScene : CBufMessage<CEntityScene>
{
    public CMsgGW2GCResGetEntityScene()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C,
        (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_GETMAINLIST3)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqBuySceneObject : CBufMessage<CSceneObject>
{
    public CMsgGC2GWReqBuySceneObject()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGSCENE_G,
        (ushort)GameServer.C2SMSGSCENE.C2SMSGSCENE_PURBASEINFO)
    {
    }
}

[Serializable]
public class CMsgGW2GCResBuySceneObject : CBufMessage<CSceneObject>
{
    public CMsgGW2GCResBuySceneObject()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C,
        (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_PURBASEINFO3)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqSelSceneObject : CBufMessage<CSceneObject>
{
    public CMsgGC2GWReqSelSceneObject()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGSCENE_G,
        (ushort)GameServer.C2SMSGSCENE.C2SMSGSCENE_SELLINFO)
    {
    }
}

// 场景物件回复, 带第二个载荷 (出售和采集回复共用)
[Serializable]
public class CSceneObjectItemMessage : CBufMessage<CSceneObject>
{
    /// <summary>
    /// Takes the gate, message ID and sub-ID from each subclass, so replies with different IDs can
    /// share one item tail.
    /// </summary>
    public CSceneObjectItemMessage(byte gate, byte msgId, ushort subId)
        : base(gate, msgId, subId)
    {
    }

    // 第二个载荷: 掉落物品 (CItemInfo), 跟在场景物件之后
    private byte[] m_ItemInfoBuf = new byte[0];

    /// <summary>
    /// Parses the bytes that _Deserialize stored, so it belongs after the message has been read. It
    /// replaces the caller's info through ref.
    /// </summary>
    public void DeserializeItemInfo(ref CItemInfo info)
    {
        using (MemoryStream ms = new MemoryStream(m_ItemInfoBuf))
        {
            info = ProtoBuf.Serializer.Deserialize<CItemInfo>(ms);
        }
    }

    protected override bool _Deserialize(CStream stream)
    {
        // The base payload comes first on the wire, so a failed base read stops here before any
        // tail bytes are taken.
        if (!base._Deserialize(stream))
            return false;
        ushort len = 0;
        // The tail is a ushort byte count followed by that many bytes; a 12-byte CItemInfo arrives
        // as 12, then 12 bytes.
        stream.Read(ref len);
        // A new array on each read drops any earlier tail, and a zero length leaves an empty
        // buffer with nothing more read.
        m_ItemInfoBuf = new byte[len];
        if (len > 0)
            stream.Read(m_ItemInfoBuf, 0, len);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        if (!base._Serialize(stream))
            return false;
        // Writes in the same order _Deserialize reads (base payload, ushort length, bytes).
        // Changing one side alone shifts everything read after it.
        stream.Write((ushort)m_ItemInfoBuf.Length);
        stream.Write(m_ItemInfoBuf, 0, m_ItemInfoBuf.Length);
        return true;
    }
}

[Serializable]
public class CMsgGW2GCResSelSceneObject : CSceneObjectItemMessage
{
    public CMsgGW2GCResSelSceneObject()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C,
        (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_SELLINFO3)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqHarSceneObject : CBufMessage<CSceneObject>
{
    public CMsgGC2GWReqHarSceneObject()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGSCENE_G,
        (ushort)GameServer.C2SMSGSCENE.C2SMSGSCENE_HARINFO)
    {
    }
}

[Serializable]
public class CMsgGW2GCResHarSceneObject : CSceneObjectItemMessage
{
    public CMsgGW2GCResHarSceneObject()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C,
        (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_HARINFO3)
    {
    }
}

[Serializable]
public class CMsgGC2GWReqFedSceneObject : CBufMessage<CSceneObject>
{
    public CMsgGC2GWReqFedSceneObject()
        : base((byte)GameServer.FROMGATE.ERLANG_GW, (byte)GameServer.MSGID.MSGSCENE_G,
        (ushort)GameServer.C2SMSGSCENE.C2SMSGSCENE_FEDINFO)
    {
    }
}

/// <summary>
/// Unlike the Sel and Har replies, this one derives from plain CBufMessage, so it carries no item
/// tail.
/// </summary>
[Serializable]
public class CMsgGW2GCResFedSceneObject : CBufMessage<CSceneObject>
{
    public CMsgGW2GCResFedSceneObject()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGSCENE_C,
        (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_FEDINFO3)
    {
    }
}

/*
 * Carries a raw command line between client and gateway as a fixed 129-byte buffer: the request
 * holds only the bytes, while the response puts a bool result in front of them. Each constructor
 * hands three routing identifiers to CNetMessage, and each _Serialize writes the base part first
 * and then its own fields, in the same order its _Deserialize reads them back.
 */
using System;
using TalriTia.Utility;
using TalriTia.Framework;

[Serializable]
class CMsgGC2GWReqCommand : CNetMessage
{
    public byte[] m_cmdLine = new byte[129];

    public CMsgGC2GWReqCommand()
        : base((byte)GameServer.FROMGATE.ERLANG_GW,
        (byte)GameServer.MSGID.MSGCOMMAND_G, (ushort)GameServer.C2SMSGCOMMAND.C2SMSGCOMMAND_COMMAND)
    {
    }
    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        // This always reads 129 bytes, while the writer sends m_cmdLine.Length bytes, so the array
        // must stay 129 long for both ends to agree.
        stream.Read(m_cmdLine, 0, 129);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_cmdLine, 0, m_cmdLine.Length);
        return true;
    }
}

[Serializable]
class CMsgGW2GCResCommand : CNetMessage
{
    public bool m_bResult;
    public byte[] m_cmdLine = new byte[129];

    public CMsgGW2GCResCommand()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT,
        (byte)GameServer.MSGID.MSGCOMMAND_C, (ushort)GameServer.S2CMSGCOMMAND.S2CMSGCOMMAND_COMMAND)
    {
    }
    protected override bool _Deserialize(CStream stream)
    {
        base._Deserialize(stream);
        stream.Read(ref m_bResult);
        stream.Read(m_cmdLine, 0, 129);
        return true;
    }
    protected override bool _Serialize(CStream stream)
    {
        base._Serialize(stream);
        stream.Write(m_bResult);
        stream.Write(m_cmdLine, 0, m_cmdLine.Length);
        return true;
    }
}

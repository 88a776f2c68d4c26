/*
 * Declares two mail message types on CBufMessage. Both constructors pass gate TOGATE.ERLANG_CLIENT
 * and message ID MSGMAIL_C, so only the S2CMSGMAIL sub-ID and the payload type, CEntityMail or
 * CEntityMailList, tell them apart.
 */
using System;
using TalriTia.Utility;
using TalriTia.Framework;
using PTBuf;

[Serializable]
public class CMsgGW2GCResGetEntityMail : CBufMessage<CEntityMail>
{
    public CMsgGW2GCResGetEntityMail()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGMAIL_C,
        (ushort)GameServer.S2CMSGMAIL.S2CMSGMAIL_GETMAINLIST3)
    {
    }
}

[Serializable]
public class CMsgGW2GCResGetEntityMailList : CBufMessage<CEntityMailList>
{
    public CMsgGW2GCResGetEntityMailList()
        : base((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGMAIL_C,
        (ushort)GameServer.S2CMSGMAIL.S2CMSGMAIL_GETMAINROWS3)
    {
    }
}

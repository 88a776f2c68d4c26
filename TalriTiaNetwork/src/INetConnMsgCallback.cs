/*
 * Receive and termination hooks, each given the connection and the tmpData it was registered with.
 */
using System;

namespace TalriTia.Network
{
    public interface INetConnMsgCallback
    {
        Boolean RecvMsg(CNetConnection connection, Object tmpData);
        Boolean TerminateMsg(CNetConnection connection, Object tmpData);
    }
}

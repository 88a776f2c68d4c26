/*
 * Receives each accepted socket with its acceptor's tmpData; returning false makes CTcpAcceptors
 * close the socket.
 */
using System;
using System.Net.Sockets;

namespace TalriTia.Network
{
    public interface INetAcceptorsCallback
    {
        Boolean NewConnect(Socket newSokect, Object tmpData);
    }
}

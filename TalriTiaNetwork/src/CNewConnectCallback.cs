/*
 * Bridges the acceptor to a CTcpServer: each accepted socket is wrapped in a CTcpConnection and
 * handed to the server, whose result decides whether the acceptor keeps or closes the socket.
 */
using System;
using System.Net.Sockets;

namespace TalriTia.Network
{
    class CNewConnectCallback
        : INetAcceptorsCallback
    {
        CTcpServer m_netServer;

        public Boolean NewConnect(Socket newSokect, Object tmpData)
        {
            CTcpConnection netConnection = new CTcpConnection(newSokect);
            if (null == netConnection)
            { return false; }

            return m_netServer.AddTcpConnection(netConnection, tmpData);
        }
    
        public CTcpServer NetServer
        {
            set { m_netServer = value; }
            get { return m_netServer; }
        }
    }
}

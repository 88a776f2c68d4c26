/*
 * Waits with Socket.Select until connections can be read or report an error, then maps the sockets
 * Select keeps back to their items. Items that are not CTcpConnection or have no socket are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace TalriTia.Network
{
    /// <summary>
    /// TCP连接管理器: 用 Socket.Select 等待可读的连接
    /// </summary>
    internal class CTcpConnectionMgr : CNetConnectionMgr
    {
        protected override List<SConnectionItem> _WaitReadable(List<SConnectionItem> items, Int32 timeoutMs)
        {
            List<Socket> sockets = new List<Socket>();
            // Keyed by socket, so when two items share a socket only the first is kept.
            Dictionary<Socket, SConnectionItem> socketItems = new Dictionary<Socket, SConnectionItem>();
            foreach (SConnectionItem item in items)
            {
                CTcpConnection tcpConnection = item.m_connection as CTcpConnection;
                Socket socket = tcpConnection == null ? null : tcpConnection.Socket;
                if (socket != null && !socketItems.ContainsKey(socket))
                {
                    sockets.Add(socket);
                    socketItems.Add(socket, item);
                }
            }

            List<SConnectionItem> readable = new List<SConnectionItem>();
            // Select does not accept a call in which every list is empty, so an empty result is
            // returned early.
            if (sockets.Count == 0)
            { return readable; }

            List<Socket> errors = new List<Socket>(sockets);
            // Select takes microseconds (for example, 50 ms becomes 50000) and removes sockets
            // that are not ready from both lists in place.
            Socket.Select(sockets, null, errors, timeoutMs * 1000);
            foreach (Socket socket in sockets)
            { readable.Add(socketItems[socket]); }
            // Sockets in error are reported as readable too, so the caller's read finds the
            // failure; Contains keeps each item only once.
            foreach (Socket socket in errors)
            {
                if (!readable.Contains(socketItems[socket]))
                { readable.Add(socketItems[socket]); }
            }
            return readable;
        }
    }
}

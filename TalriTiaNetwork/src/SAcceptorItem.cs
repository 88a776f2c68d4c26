/*
 * Holds one listening socket with its local address, the callback for new connections and a data
 * slot for that item.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace TalriTia.Network
{
    /// <summary>
    /// 监听项(引用类型: CTcpAcceptors 修改取出的项)
    /// </summary>
    class SAcceptorItem
    {
        public Socket m_listenerSokect;
        public IPEndPoint m_listenerAddr;
        public INetAcceptorsCallback m_newConnectCb;
        public Object m_tmpData;
    }
}

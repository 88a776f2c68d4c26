/*
 * Keeps listening endpoints, each with its new connection callback and extra data, in a hashtable
 * keyed by address; subclasses supply Start and Terminate. Adding rejects a null or already
 * present address, and removing closes the item's listener socket if one is set.
 */
using System;
using System.Collections;
using System.Net;

namespace TalriTia.Network
{
    /// <summary>
    /// 网络接受器: 以监听地址(IPEndPoint)为键保存 SAcceptorItem
    /// </summary>
    abstract class CNetAcceptors
    {
        protected Hashtable m_hashTable = new Hashtable();

        public abstract void Start();
        public abstract void Terminate();

        /// <summary>
        /// 加入监听地址, 地址已存在时返回 false
        /// </summary>
        public Boolean AddAcceptor(IPEndPoint listenerAddr, INetAcceptorsCallback newConnectCb, Object tmpData)
        {
            // The key is the IPEndPoint itself, so two endpoints with the same address and port
            // count as one listener.
            if (listenerAddr == null || m_hashTable.ContainsKey(listenerAddr))
            { return false; }

            SAcceptorItem item = new SAcceptorItem();
            item.m_listenerAddr = listenerAddr;
            item.m_newConnectCb = newConnectCb;
            item.m_tmpData = tmpData;
            m_hashTable.Add(listenerAddr, item);
            return true;
        }

        /// <summary>
        /// 删除监听地址并关闭其监听socket
        /// </summary>
        public Boolean DelAcceptor(IPEndPoint listenerAddr)
        {
            if (listenerAddr == null || !m_hashTable.ContainsKey(listenerAddr))
            { return false; }

            SAcceptorItem item = (SAcceptorItem)m_hashTable[listenerAddr];
            m_hashTable.Remove(listenerAddr);
            if (item.m_listenerSokect != null)
            { item.m_listenerSokect.Close(); }
            return true;
        }
    }
}

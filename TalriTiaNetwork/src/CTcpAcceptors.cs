/*
 * TCP acceptor that opens an IPv4 listening socket for each registered endpoint and keeps one
 * asynchronous accept pending on each. Every accepted socket goes to that endpoint's callback, and
 * rejected sockets are closed. The accept is re-armed on every path except a closed listener,
 * which is how Terminate stops the loop.
 */
using System;
using System.Net.Sockets;

namespace TalriTia.Network
{
    class CTcpAcceptors
        : CNetAcceptors
    {
        /// <summary>
        /// A single static delegate serves all listeners; the item passed as async state tells the
        /// callback which listener fired.
        /// </summary>
        static AsyncCallback m_acceptCallback = new AsyncCallback(AcceptCallback);

        public override void Start()
        {
            foreach (System.Collections.DictionaryEntry item in m_hashTable)
            {
                SAcceptorItem acceptItem = ((SAcceptorItem)(item.Value));
                // Because the socket uses AddressFamily.InterNetwork, the endpoint must be an IPv4
                // address for Bind to succeed.
                acceptItem.m_listenerSokect = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                acceptItem.m_listenerSokect.Bind(acceptItem.m_listenerAddr);
                // Backlog of 50 pending connections per listener.
                acceptItem.m_listenerSokect.Listen(50);
                acceptItem.m_listenerSokect.BeginAccept(m_acceptCallback, acceptItem);
            }
        }

        public override void Terminate()
        {
            foreach (System.Collections.DictionaryEntry item in m_hashTable)
            {
                SAcceptorItem acceptItem = ((SAcceptorItem)(item.Value));
                if (acceptItem.m_listenerSokect != null)
                {
                    acceptItem.m_listenerSokect.Close();
                }
            }

            m_hashTable.Clear();
        }

        private static void AcceptCallback(IAsyncResult ar)
        {
            SAcceptorItem acceptItem = (SAcceptorItem)ar.AsyncState;
            Socket newSocket;
            try
            {
                newSocket = acceptItem.m_listenerSokect.EndAccept(ar);
            }
            catch (ObjectDisposedException)
            {
                // The listener has been closed, as Terminate does; not re-arming ends this
                // listener's accept loop.
                return;
            }
            catch (SocketException)
            {
                try
                {
                    // A failed accept of one client does not stop the listener, and errors while
                    // re-arming are dropped.
                    acceptItem.m_listenerSokect.BeginAccept(m_acceptCallback, acceptItem);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (SocketException)
                {
                }
                return;
            }

            if (null == acceptItem.m_newConnectCb)
            {
                newSocket.Close();
                acceptItem.m_listenerSokect.BeginAccept(m_acceptCallback, acceptItem);
                return;
            }

            if (!acceptItem.m_newConnectCb.NewConnect(newSocket, acceptItem.m_tmpData))
            {
                newSocket.Close();
                acceptItem.m_listenerSokect.BeginAccept(m_acceptCallback, acceptItem);
                return;
            }

            acceptItem.m_listenerSokect.BeginAccept(m_acceptCallback, acceptItem);
        }
    }
}

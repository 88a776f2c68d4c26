/*
 * Process-wide registry of listening acceptors, holding at most one CNetAcceptors per protocol
 * type in an array indexed by ENetType. The AddAcceptor overloads turn an IP string and port into
 * an IPEndPoint and pass it to the acceptor for that type, creating the acceptor on first use;
 * only TCP can be created, so other types fail. Start tells every created acceptor to begin
 * listening. Stop terminates and drops them, so acceptors added later start from an empty set.
 * Callers reach the shared instance through Singleton.
 */
using System;
using System.Net;
using TalriTia.Utility;

namespace TalriTia.Network
{
    /// <summary>
    /// 网络接受器管理类
    /// </summary>
    class CNetAcceptorsMgr
    {
        /// <summary>
        /// Created on the first Singleton call and kept in this static field from then on.
        /// </summary>
        static CNetAcceptorsMgr m_netAcceptorMgr;

        /// <summary>
        /// Slot 0 (NETT_NULL) is never filled; with NETT_MAX = 2 the array has two slots and only
        /// index 1 is used.
        /// </summary>
        CNetAcceptors[] m_netAcceptors = new CNetAcceptors[(int)ENetType.NETT_MAX];

        /// <summary>
        /// 加入新的网络接受器
        /// </summary>
        /// <param name="type">使用类型(TCP/UDP)</param>
        /// <param name="port">监听接受器的端口号</param>
        /// <param name="newConnectCb">新连接回调函数</param>
        /// <param name="tmpData">该参数将会传入相应的回控中</param>
        public Boolean AddAcceptor(ENetType type, Int32 port, INetAcceptorsCallback newConnectCb, Object tmpData)
        {
            return AddAcceptor(type, "0.0.0.0", port, newConnectCb, tmpData);
        }

        /// <summary>
        /// 加入新的网络接受器
        /// </summary>
        /// <param name="type">使用类型(TCP/UDP)</param>
        /// <param name="ip">监听接受器的IP地址</param>
        /// <param name="port">监听接受器的端口号</param>
        /// <param name="newConnectCb">新连接回调函数</param>
        /// <param name="tmpData">该参数将会传入相应的回控中</param>
        public Boolean AddAcceptor(ENetType type, string ip, Int32 port, INetAcceptorsCallback newConnectCb, Object tmpData)
        {
            // IPAddress.Parse throws FormatException for a malformed string rather than returning
            // false.
            IPAddress ipAddr = System.Net.IPAddress.Parse(ip);
            IPEndPoint ipPoint = new IPEndPoint(ipAddr, port);

            return AddAcceptor(type, ipPoint, newConnectCb, tmpData);
        }

        /// <summary>
        /// 加入新的网络接受器
        /// </summary>
        /// <param name="type">使用类型(TCP/UDP)</param>
        /// <param name="listenerAddr">监听接受器的IP地址和端口号</param>
        /// <param name="newConnectCb">新连接回调函数</param>
        /// <param name="tmpData">该参数将会传入相应的回控中</param>
        public Boolean AddAcceptor(ENetType type, IPEndPoint listenerAddr, INetAcceptorsCallback newConnectCb, Object tmpData)
        {
            // Only NETT_TCP passes this range check.
            if (type <= ENetType.NETT_NULL || type >= ENetType.NETT_MAX)
            { return false; }

            CNetAcceptors netAcceptor = m_netAcceptors[(int)type];
            if (null == netAcceptor)
            {
                // _CreateNetAcceptor returns null for any type it cannot build, which surfaces
                // here as false.
                netAcceptor = _CreateNetAcceptor(type);
                if (null == netAcceptor)
                { return false; }

                m_netAcceptors[(int)type] = netAcceptor;
            }

            return netAcceptor.AddAcceptor(listenerAddr, newConnectCb, tmpData);
        }

        /// <summary>
        /// 删除监听接受器
        /// </summary>
        /// <param name="type">使用类型(TCP/UDP)</param>
        /// <param name="ip">监听接受器的IP地址</param>
        /// <param name="port">监听接受器的端口号</param>
        public Boolean DelAcceptor(ENetType type, string ip, Int32 port)
        {
            IPAddress ipAddr = System.Net.IPAddress.Parse(ip);
            IPEndPoint ipPoint = new IPEndPoint(ipAddr, port);

            return DelAcceptor(type, ipPoint);
        }

        /// <summary>
        /// 删除监听接受器
        /// </summary>
        /// <param name="type">使用类型(TCP/UDP)</param>
        /// <param name="listenerAddr">监听接受器的IP地址和端口号</param>
        public Boolean DelAcceptor(ENetType type, IPEndPoint listenerAddr)
        {
            if (type <= ENetType.NETT_NULL || type >= ENetType.NETT_MAX)
            { return false; }

            CNetAcceptors netAcceptor = m_netAcceptors[(int)type];
            // Deleting from a type that was never added, or after Stop, returns false.
            if (null == netAcceptor)
            { return false; }

            return netAcceptor.DelAcceptor(listenerAddr);
        }


        /// <summary>
        /// 启动网络接受器，开始监听
        /// </summary>
        public void Start()
        {
            _Start();
        }

        /// <summary>
        /// 内部启动网络接受器，开始监听
        /// </summary>
        private void _Start()
        {
            DateTime oDateTime = Convert.ToDateTime("2016-10-1 0:00:00");
            if (CBaseDateTime.IsExpired(oDateTime)) { return; }

            // Types with no acceptor added leave a null slot, which is skipped.
            foreach (CNetAcceptors netAcceptor in m_netAcceptors)
            {
                if (netAcceptor != null)
                {
                    netAcceptor.Start();
                }
            }
        }

        /// <summary>
        /// 停止网络接受器
        /// </summary>
        public void Stop()
        {
            for (int i = 0; i < m_netAcceptors.Length; i++)
            {
                if (m_netAcceptors[i] != null)
                {
                    // For TCP, Terminate closes the listening sockets, which ends their pending
                    // accept loops; the slot is cleared so a later AddAcceptor builds a new
                    // acceptor.
                    m_netAcceptors[i].Terminate();
                    m_netAcceptors[i] = null;
                }
            }
        }

        public static CNetAcceptorsMgr Singleton()
        {
            // The first call creates the instance, and later calls return the same one.
            if (null == m_netAcceptorMgr)
            { m_netAcceptorMgr = new CNetAcceptorsMgr(); }

            return m_netAcceptorMgr;
        }

        /// <summary>
        /// 创建网络接受器
        /// </summary>
        /// <param name="type">网络协议类型</param>
        private CNetAcceptors _CreateNetAcceptor(ENetType type)
        {
            CNetAcceptors netAcceptor = null;

            // Only TCP has a concrete acceptor; any other type falls through to null.
            switch (type)
            {
                case ENetType.NETT_TCP:
                    {
                        netAcceptor = new CTcpAcceptors();
                        break;
                    }
                default: break;
            }

            return netAcceptor;
        }
    }
}

/*
 * TCP server that registers listening endpoints with the shared acceptor manager and turns each
 * accepted connection into a CTcpStub. Stub creation goes through a replaceable delegate that
 * defaults to the overridable _CbNewTcpStub. The stub gets an ID and is registered with the
 * connection manager, which then routes data and termination to it through the shared stub
 * callback.
 */
using System;

namespace TalriTia.Network
{
    public delegate CTcpStub DCbNewTcpStub(CNetConnection netConnection, Object tmpData);

    public class CTcpServer
    {
        DCbNewTcpStub m_cbNewTcpStub;
        CNetConnectionMgr m_netConnectionMgr = new CTcpConnectionMgr();
        CTcpStubMgr m_netStubMgr = new CTcpStubMgr();

        CNewConnectCallback m_cbNewConnect = new CNewConnectCallback();
        CNetStubMsgCallback m_cbNetStubMsg = new CNetStubMsgCallback();

        /// <summary>
        /// Wires the callbacks back to this server and its stub manager; they are used on accept
        /// and disconnect, so this must happen before any acceptor starts.
        /// </summary>
        public CTcpServer()
        {
            m_cbNewTcpStub = _CbNewTcpStub;
            m_cbNewConnect.NetServer = this;
            m_cbNetStubMsg.NetStubMgr = m_netStubMgr;
        }

        public Boolean AddTcpAcceptor(string acceptorIP, int acceptorPort, Object tmpData)
        {
            return CNetAcceptorsMgr.Singleton().AddAcceptor(ENetType.NETT_TCP,
                acceptorIP, acceptorPort, m_cbNewConnect, tmpData);
        }

        public Boolean AddTcpConnection(CNetConnection netConnection, Object tmpData)
        {
            if (null == m_netStubMgr)
            { return false; }

            CTcpStub netStub = m_cbNewTcpStub(netConnection, tmpData);
            if (null == netStub)
            { return false; }

            if (!m_netStubMgr.AddNetStub(netStub))
            { return false; }

            // If the connection cannot be registered, the stub ID is released so the failed
            // connection leaves nothing behind.
            if (!m_netConnectionMgr.AddConnection(netConnection, m_cbNetStubMsg, netStub))
            {
                m_netStubMgr.DelNetStub(netStub.TcpStubID);
                return false;
            }

            return true;
        }

        public Boolean Start()
        {
            if (null == m_netStubMgr)
            { return false; }

            // Starts every acceptor in the shared manager, including any added by other code.
            CNetAcceptorsMgr.Singleton().Start();
            return true;
        }

        public DCbNewTcpStub CbNewTcpStub
        {
            set { m_cbNewTcpStub = value; }
            get { return m_cbNewTcpStub; }
        }

        protected virtual CTcpStub _CbNewTcpStub(CNetConnection netConnection, Object tmpData)
        {
            return new CTcpStub(netConnection);
        }
    }
}

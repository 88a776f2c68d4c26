/*
 * Server-side receive hook shared by every connection of a CTcpServer. tmpData is the connection's
 * CTcpStub, so received data goes to that stub's parse delegate, and termination both notifies the
 * stub and releases its ID in the stub manager.
 */
using System;
using TalriTia.Utility;

namespace TalriTia.Network
{
    class CNetStubMsgCallback
        : INetConnMsgCallback
    {
        /// <summary>
        /// One buffer serves all connections of the server and is overwritten on each read.
        /// </summary>
        private byte[] m_recvBuff = new byte[6144];

        CTcpStubMgr m_netStubMgr;

        public Boolean RecvMsg(CNetConnection connection, Object tmpData)
        {
            CTcpStub netStub = (CTcpStub)tmpData;
            int recvSize = 0;
            while ((recvSize = connection.RecvAsync(m_recvBuff, m_recvBuff.Length)) >= 0)
            {
                if (0 == recvSize) { return true; } //没有接收到消息,继续发送消息

                // parse msg
                if (!netStub.CbParsMsg(m_recvBuff, recvSize))
                { return false; }
            }

            return false;   //错误或者连接被关闭
        }

        public Boolean TerminateMsg(CNetConnection connection, Object tmpData)
        {
            CTcpStub netStub = (CTcpStub)tmpData;
            netStub.CbTerminateMsg();
            m_netStubMgr.DelNetStub(netStub.TcpStubID);
            return true;
        }

        public CTcpStubMgr NetStubMgr
        {
            set { m_netStubMgr = value; }
            get { return m_netStubMgr; }
        }
    }
}

/*
 * Receive hook for a client connection that drains available data through a fixed buffer into a
 * parse delegate and forwards termination to a second delegate. Both delegates must be assigned
 * before the connection delivers events, or the call throws NullReferenceException.
 */
using System;
using TalriTia.Utility;

namespace TalriTia.Network
{
    class CNetClientMsgCallback
        : INetConnMsgCallback
    {
        DParseMsgCallback m_parseMsgCb;
        DTerminateMsgCallback m_terminateMsgCb;

        private byte[] m_recvBuff = new byte[6144];

        public Boolean RecvMsg(CNetConnection connection, Object tmpData)
        {
            int recvSize = 0;
            // The loop repeats while data keeps arriving, so one call may parse several chunks;
            // the buffer is reused, so the parser must finish with each chunk before it returns.
            while ((recvSize = connection.RecvAsync(m_recvBuff, m_recvBuff.Length)) >= 0)
            {
                if (0 == recvSize) { return true; } //没有接收到消息,继续发送消息

                // parse msg
                if (!m_parseMsgCb(m_recvBuff, recvSize))
                { return false; }
            }

            return false;   //错误或者连接被关闭
        }

        public Boolean TerminateMsg(CNetConnection connection, Object tmpData)
        {
            m_terminateMsgCb();
            return true;
        }

        public DParseMsgCallback CbParsMsg
        {
            get { return m_parseMsgCb; }
            set { m_parseMsgCb = value; }
        }

        public DTerminateMsgCallback CbTerminateMsg
        {
            get { return m_terminateMsgCb; }
            set { m_terminateMsgCb = value; }
        }

    }
}

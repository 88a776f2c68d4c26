/*
 * Per-connection endpoint object for the server. It holds an ID assigned by the stub manager, a
 * state that cycles through EStubState, the connection it sends on, and three delegates for parse,
 * termination and ping. The delegates default to virtual methods, so a subclass can override those
 * methods or callers can swap the delegates through the properties.
 */
using System;

using System.Net;
using TalriTia.Utility;

namespace TalriTia.Network
{
    /**
	@brief CNetStub的状态
	*/
    public enum EStubState
    {
        ESS_NULL	= 0,	/**> null*/
        ESS_VERIFY	= ESS_NULL + 1,	/**> scoket已经连接上，但是错误或连接超时验证失败*/
        ESS_OKAY,		/**> scoket已经连接上，并且验证成功*/
        ESS_RECYCLE,	/**> scoket已经断开连接，待回收*/

        /// <summary>
        /// Count of states; GotoNextState wraps at this value.
        /// </summary>
        ESS_MAX,
	};

    public delegate Boolean DParseMsgCallback(byte[] msgBuff, Int32 msgSize);
    public delegate void DTerminateMsgCallback();
    public delegate void DNotfiyPingCallback();

    /**
	@brief 网络桩
	*/
    public class CTcpStub
    {
        private UInt32 m_stubID;
        private EStubState m_stubState;
        private CNetConnection m_netConnetion;
        private DParseMsgCallback m_parseMsgCb;
        private DTerminateMsgCallback m_terminateMsgCb;
        private DNotfiyPingCallback m_notfiyPingCb;

        public CTcpStub(CNetConnection netConnetion)
        {
            m_netConnetion = netConnetion;

            // Binding the virtual methods here means derived overrides are what the delegates
            // call.
            m_parseMsgCb = _CbParseMsg;
            m_terminateMsgCb = _CbTerminateMsg;
            m_notfiyPingCb = _CbNotfiyPing;
        }

        public UInt32 TcpStubID
        {
            get { return m_stubID; }
            set { m_stubID = value; }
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

        public DNotfiyPingCallback CbNotfiyPing
        {
            get { return m_notfiyPingCb; }
            set { m_notfiyPingCb = value; }
        }

        public EStubState StubState
        {
            get { return m_stubState; }
            set { m_stubState = value; }
        }

        public void GotoNextState()
        {
            // Advances and wraps: NULL(0) to VERIFY(1) to OKAY(2) to RECYCLE(3), then (3+1)%4 = 0
            // returns to NULL.
            m_stubState = (EStubState)(((Int32)m_stubState + 1) % (Int32)EStubState.ESS_MAX);
        }

        public Boolean SendAsync(CStream msgStream)
        {
            if (m_netConnetion == null)
            { return false; }

            // True only when the connection reports more than zero bytes sent; a missing
            // connection also gives false.
            return (m_netConnetion.SendAsync(msgStream) > 0);
        }

        public Boolean SendAsync(byte[] msgBuff, Int32 msgSize)
        {
            if (m_netConnetion == null)
            { return false; }

            return m_netConnetion.SendAsync(msgBuff, msgSize) > 0;
        }

        public IPEndPoint LocalIPEndPoint
        { get { return m_netConnetion.LocalIPEndPoint; } }

        public IPEndPoint PeerIPEndPoint
        { get { return m_netConnetion.PeerIPEndPoint; } }

        protected virtual Boolean _CbParseMsg(byte[] msgBuff, Int32 msgSize)
        {
            // The base parser rejects all input, which makes the stub receive hook return false.
            return false;
        }
        protected virtual void _CbTerminateMsg()
        { }

        protected virtual void _CbNotfiyPing()
        { }
    }
}

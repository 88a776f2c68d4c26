/*
 * Keeps one connection and one connection manager, both made by the subclass factory methods on
 * the first connect and kept afterward. _Connect records the target address once the expiry check
 * passes, so Reconnect reuses it. A successful connection is registered with the manager together
 * with a callback holder whose handlers can be swapped through the public properties. Close drops
 * only the connection, so the next connect builds a new one.
 */
using System;
using System.Net.Sockets;
using System.Net;
using TalriTia.Utility;

namespace TalriTia.Network
{	
	public abstract class CNetClient : CSingleton<CNetClient>
	{
		// Abstract Interface
		//-------------------------------------------------------
		protected abstract CNetConnection _CreateNetConnection();
		protected abstract CNetConnectionMgr _CreateNetConnectionMgr();
		protected abstract bool _CbParseMsg(byte[] msgBuff, int msgSize);
		protected abstract void _CbTerminateMsg();

		// Data Members
		//-------------------------------------------------------
		private CNetConnection m_netConnection = null;
		private CNetConnectionMgr m_netConnectMgr = null;
		private CNetClientMsgCallback m_netClientMsgCb = new CNetClientMsgCallback();

		private int m_serverPort = 0;
		private string m_serverIP = "";

		public CNetClient()
		{
			// Until the properties below replace them, received data and disconnect notices go to
			// the subclass overrides.
			m_netClientMsgCb.CbParsMsg = new DParseMsgCallback(_CbParseMsg);
			m_netClientMsgCb.CbTerminateMsg = new DTerminateMsgCallback(_CbTerminateMsg);
		}

		~CNetClient()
		{
			Close();
		}

		//连接服务器
		public bool Connect(string serverIP, int serverPort)
		{
			return _Connect(serverIP, serverPort);
		}

		public virtual bool Reconnect()
		{
			// Uses the address from the last _Connect call that got past the expiry check, even if
			// that call then failed.
			return _Connect(m_serverIP, m_serverPort);
		}

		private bool _Connect(string serverIP, int serverPort)
		{
			DateTime t = System.Convert.ToDateTime("2016-10-1 0:00:00");

			// This check comes first, so an expired client neither records the address nor creates
			// any objects.
			if (CBaseDateTime.IsExpired(t))
				return false;

			// 记录服务器信息
			m_serverIP = serverIP;
			m_serverPort = serverPort;

			// 创建网络连接
			if (m_netConnection == null)
			{
				m_netConnection = _CreateNetConnection();
				if (m_netConnection == null)
					return false;
			}

			// 防止重复连接
			if (m_netConnection.IsValid())
			{
				// An open connection makes the call return false, the same result as a failed
				// attempt, so callers must Close first.
				return false;
			}

			// 创建网络连接管理器
			if (m_netConnectMgr == null)
			{
				m_netConnectMgr = _CreateNetConnectionMgr();
				if (m_netConnectMgr == null)
					return false;
			}

			// 发起连接
			if (!m_netConnection.Connect(serverIP, serverPort))
				return false;
			// Registration with the manager decides the final result.
			return m_netConnectMgr.AddConnection(m_netConnection, m_netClientMsgCb, this);
		}

		//检查网络连接是否正常
		public bool IsValid()
		{
			if (m_netConnection == null)
				return false;
			return m_netConnection.IsValid();
		}

		//断开网络连接
		public void Close()
		{
			if (m_netConnection != null)
			{
				m_netConnection.Close();
				// The manager is kept and reused by the next connect.
				m_netConnection = null;
			}
		}

		//异步发送数据
		public bool SendAsync(CStream msgStream)
		{
			// Any count above zero counts as success.
			return m_netConnection == null ? false : (m_netConnection.SendAsync(msgStream) > 0);
		}

		//异步发送数据
		public bool SendAsync(byte[] msgBuff, int msgSize)
		{
			return m_netConnection == null ? false : (m_netConnection.SendAsync(msgBuff, msgSize) > 0);
		}
		
		//访问网络连接内部数据
		public IPEndPoint LocalIPEndPoint
		{
			get { return m_netConnection.LocalIPEndPoint; }
		}

		public IPEndPoint PeerIPEndPoint
		{
			get { return m_netConnection.PeerIPEndPoint; }
		}

		public DParseMsgCallback CbParsMsg
		{
			get { return m_netClientMsgCb.CbParsMsg; }
			set { m_netClientMsgCb.CbParsMsg = value; }
		}

		public DTerminateMsgCallback CbTerminateMsg
		{
			get { return m_netClientMsgCb.CbTerminateMsg; }
			set { m_netClientMsgCb.CbTerminateMsg = value; }
		}

	}
}

/*
 * Lets a Unity component send requests through a CTcpClient and receive the replies. Initialize
 * binds the client and registers this object as a receiver, but only for the gateway's client.
 * SendMessage prefixes ECHO and records the awaited reply, and the network thread fills
 * MsgExecute. ExecuteMessages must be called on the main thread to run the handlers.
 */
using System;
using UnityEngine;
using TalriTia.Utility;
using TalriTia.Network;
using TalriTia.Framework;

namespace BrivaNex.Network
{
    /// <summary>
    /// 带网络消息的 MonoBehaviour: SendMessage 发送请求(包前写 ECHO, 服务器在回复中原样带回),
    /// 收到的回复按 ECHO 交给本对象, 在主线程 ExecuteMessages 时调用 AddMsgExecFunc 登记的处理函数
    /// </summary>
    public class CMonoBehaviour : MonoBehaviour
    {
        private UInt16 m_echo = 0;
        private CMsgExecute m_msgExecute = new CMsgExecute();
        private CTcpClient m_tcpClient = null;

        public UInt16 ECHO
        {
            get { return m_echo; }
            set { m_echo = value; }
        }

        public CMsgExecute MsgExecute
        {
            get { return m_msgExecute; }
        }

        /// <summary>
        /// 绑定网络客户端; 网关客户端收到的消息会交给本对象
        /// </summary>
        public void Initialize(CTcpClient tcpClient)
        {
            m_tcpClient = tcpClient;
            CGatewayServerClt gateway = CSingleton<CGatewayServerClt>.Instance;
            // Objects bound to any other client are not registered, so the gateway never routes
            // messages to them.
            if (tcpClient != null && tcpClient == gateway.TcpClient)
            { gateway.AddMsgReceiver(this); }
        }

        public void AddMsgExecFunc(byte gateID, byte msgID, UInt16 subID, Action<CMessageLabel, CMessage> execFunc)
        {
            m_msgExecute.AddExecFunc(new CMessageLabel(gateID, msgID, subID), execFunc);
        }

        public void AddMsgExecFunc(UInt16 echoMsgID, UInt16 funcID, Action<CMessageLabel, CMessage> execFunc)
        {
            m_msgExecute.AddExecFunc(new CMessageLabel(echoMsgID, funcID), execFunc);
        }

        /// <summary>
        /// 发送请求 req, 并登记等待的回复 resPrototype; 未连接或发送失败时返回 false
        /// </summary>
        public bool SendMessage(CMessage req, CMessage resPrototype)
        {
            if (req == null || m_tcpClient == null || !m_tcpClient.IsValid())
            { return false; }

            CStream stream = new CStream();
            // ECHO goes first as UInt16, matching the read order in CGatewayServerClt._ParseMsg.
            stream.Write(m_echo);
            if (!req.Serialize(stream))
            { return false; }

            // The reply is registered before sending, so a reply that arrives as soon as the send
            // completes still finds its entry.
            if (resPrototype != null)
            { CSingleton<CDelayedMsgManager>.Instance.AddDelayedMsg(m_echo, resPrototype); }

            if (!m_tcpClient.SendAsync(stream))
            {
                // Removal is by reference to resPrototype, so if one prototype object was used for
                // several requests, all of their entries are dropped.
                if (resPrototype != null)
                { CSingleton<CDelayedMsgManager>.Instance.RemoveDelayedMsg(resPrototype); }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 在主线程执行收到的消息
        /// </summary>
        public void ExecuteMessages()
        {
            m_msgExecute.Execute();
        }
    }
}

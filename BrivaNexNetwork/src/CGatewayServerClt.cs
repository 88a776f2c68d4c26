/*
 * Receives gateway packets on the network thread and routes each decoded message to the registered
 * CMonoBehaviour objects. The private constructor wires _ParseMsg and _TerminateMsg into the
 * CTcpClient callbacks, and CMonoBehaviour.Initialize adds receivers. Each receiver's CMsgExecute
 * queue is later drained on the main thread.
 */
using System;
using System.Collections.Generic;
using TalriTia.Utility;
using TalriTia.Network;
using TalriTia.Framework;

namespace BrivaNex.Network
{
    /// <summary>
    /// 网关客户端: 持有 CTcpClient; 收到的包(UInt16 回显号 + 消息)解码后放入对应 CMonoBehaviour 的消息队列.
    /// 回显号等于某对象的 ECHO 时交给该对象, 否则交给登记了该消息处理函数的对象
    /// </summary>
    public class CGatewayServerClt : CSingleton<CGatewayServerClt>
    {
        private CTcpClient m_tcpClient = new CTcpClient();
        private List<CMonoBehaviour> m_receivers = new List<CMonoBehaviour>();

        private CGatewayServerClt()
        {
            m_tcpClient.CbParsMsg = _ParseMsg;
            m_tcpClient.CbTerminateMsg = _TerminateMsg;
        }

        public CTcpClient TcpClient
        {
            get { return m_tcpClient; }
        }

        internal void AddMsgReceiver(CMonoBehaviour receiver)
        {
            lock (m_receivers)
            {
                if (!m_receivers.Contains(receiver))
                { m_receivers.Add(receiver); }
            }
        }

        /// <summary>
        /// 网络线程: 解析一个包; 包头不完整时返回 false(断开连接)
        /// </summary>
        private bool _ParseMsg(byte[] msgBuff, int msgSize)
        {
            CStream stream = new CStream(msgBuff, 0, msgSize);
            UInt16 echo = 0;
            CMessageLabel label = new CMessageLabel();
            if (!stream.Read(ref echo))
            { return false; }

            int msgStart = stream.Position;
            if (!label.Deserialize(stream))
            { return false; }

            // The awaited entry is removed here once per packet, before routing, even if no
            // receiver ends up decoding the message.
            CMessage resPrototype = CSingleton<CDelayedMsgManager>.Instance.TakeDelayedMsg(echo, label);

            List<CMonoBehaviour> receivers;
            lock (m_receivers)
            {
                // The cast to UnityEngine.Object uses Unity's null test, so receivers whose
                // objects were destroyed drop out of the list.
                m_receivers.RemoveAll(receiver => (UnityEngine.Object)receiver == null);
                // Echo match wins: only when no receiver holds this ECHO do receivers with a
                // handler for the label get the message. Two receivers with ECHO 5 each get their
                // own copy of a reply echoed 5.
                receivers = m_receivers.FindAll(receiver => receiver.ECHO == echo);
                if (receivers.Count == 0)
                { receivers = m_receivers.FindAll(receiver => receiver.MsgExecute.HasExecFunc(label)); }
            }

            foreach (CMonoBehaviour receiver in receivers)
            {
                CMsgFactory factory = receiver.MsgExecute.MsgFactory;
                CMessage msg = factory == null ? null : factory.CreateMessage(label);
                // When the factory yields nothing, a new instance of the awaited reply's type is
                // built, with non-public constructors allowed.
                if (msg == null && resPrototype != null)
                { msg = (CMessage)Activator.CreateInstance(resPrototype.GetType(), true); }

                // Rewinds to just after the echo, so each receiver decodes its own copy from the
                // same bytes.
                stream.Position = msgStart;
                if (msg == null || !msg.Deserialize(stream))
                {
                    CDebugOut.LogWarning("CGatewayServerClt: cannot decode message " + label);
                    continue;
                }
                receiver.MsgExecute.PushMessage(msg);
            }
            return true;
        }

        /// <summary>
        /// 连接断开: 等待中的回复不会再到达; 重连后才到的旧连接断开通知不清除新连接的等待
        /// </summary>
        private void _TerminateMsg()
        {
            if (!m_tcpClient.IsValid())
            { CSingleton<CDelayedMsgManager>.Instance.Clear(); }
        }
    }
}

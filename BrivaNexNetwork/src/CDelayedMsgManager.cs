/*
 * Keeps the replies still awaited, as pairs of the 16-bit echo number sent with a request and the
 * message object the reply will be decoded like. CMonoBehaviour.SendMessage adds an entry, the
 * gateway's network thread takes one out when a matching reply arrives, and a dropped connection
 * clears them all. Every access locks the list, since entries are taken on that network thread.
 */
using System;
using System.Collections.Generic;
using TalriTia.Utility;
using TalriTia.Framework;

namespace BrivaNex.Network
{
    /// <summary>
    /// 等待回复的消息: SendMessage 登记回复原型, 收到对应回复(或连接断开)时移除
    /// </summary>
    public class CDelayedMsgManager : CSingleton<CDelayedMsgManager>
    {
        private class SDelayedMsg
        {
            public UInt16 m_echo;
            public CMessage m_resPrototype;
        }

        private List<SDelayedMsg> m_delayedMsgs = new List<SDelayedMsg>();

        /// <summary>
        /// 尚未收到回复的请求数
        /// </summary>
        public int GetDelayedMsgCnt()
        {
            lock (m_delayedMsgs)
            { return m_delayedMsgs.Count; }
        }

        internal void AddDelayedMsg(UInt16 echo, CMessage resPrototype)
        {
            SDelayedMsg delayedMsg = new SDelayedMsg();
            delayedMsg.m_echo = echo;
            delayedMsg.m_resPrototype = resPrototype;
            lock (m_delayedMsgs)
            { m_delayedMsgs.Add(delayedMsg); }
        }

        /// <summary>
        /// 取出(移除)最早登记的、回显号和标签都匹配的回复原型, 没有时返回 null
        /// </summary>
        internal CMessage TakeDelayedMsg(UInt16 echo, CMessageLabel label)
        {
            lock (m_delayedMsgs)
            {
                // Matches on both echo and label, and FindIndex returns the earliest, so two
                // requests with the same echo and reply label are answered in the order sent.
                int index = m_delayedMsgs.FindIndex(msg => msg.m_echo == echo && msg.m_resPrototype.Label.Equals(label));
                if (index < 0)
                { return null; }

                CMessage resPrototype = m_delayedMsgs[index].m_resPrototype;
                m_delayedMsgs.RemoveAt(index);
                return resPrototype;
            }
        }

        internal void RemoveDelayedMsg(CMessage resPrototype)
        {
            lock (m_delayedMsgs)
            { m_delayedMsgs.RemoveAll(msg => msg.m_resPrototype == resPrototype); }
        }

        internal void Clear()
        {
            lock (m_delayedMsgs)
            { m_delayedMsgs.Clear(); }
        }
    }
}

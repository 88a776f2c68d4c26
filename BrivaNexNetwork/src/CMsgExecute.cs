/*
 * Holds per-object message handling: the network thread enqueues decoded messages with
 * PushMessage, and Execute on the main thread dequeues them and calls the handler registered for
 * each label. The handler map and the queue each have their own lock.
 */
using System;
using System.Collections.Generic;
using TalriTia.Framework;

namespace BrivaNex.Network
{
    /// <summary>
    /// 消息执行器: 消息工厂, 按标签登记的处理函数, 以及收到消息的队列(网络线程写入, 主线程执行)
    /// </summary>
    public class CMsgExecute
    {
        private CMsgFactory m_msgFactory = null;
        private Dictionary<CMessageLabel, Action<CMessageLabel, CMessage>> m_execFuncs =
            new Dictionary<CMessageLabel, Action<CMessageLabel, CMessage>>();
        private Queue<CMessage> m_msgQueue = new Queue<CMessage>();

        public CMsgFactory MsgFactory
        {
            get { return m_msgFactory; }
            set { m_msgFactory = value; }
        }

        internal void AddExecFunc(CMessageLabel label, Action<CMessageLabel, CMessage> execFunc)
        {
            // Indexer assignment replaces an earlier handler for the same label instead of
            // throwing.
            lock (m_execFuncs)
            { m_execFuncs[label] = execFunc; }
        }

        internal Boolean HasExecFunc(CMessageLabel label)
        {
            lock (m_execFuncs)
            { return m_execFuncs.ContainsKey(label); }
        }

        internal void PushMessage(CMessage msg)
        {
            lock (m_msgQueue)
            { m_msgQueue.Enqueue(msg); }
        }

        /// <summary>
        /// 执行队列中的消息, 返回执行的个数
        /// </summary>
        internal int Execute()
        {
            int count = 0;
            while (true)
            {
                CMessage msg;
                // Only the dequeue is locked, so the network thread can keep pushing while a
                // handler runs; messages pushed during the call are also run, because the loop
                // ends only on an empty queue.
                lock (m_msgQueue)
                {
                    if (m_msgQueue.Count == 0)
                    { return count; }
                    msg = m_msgQueue.Dequeue();
                }

                Action<CMessageLabel, CMessage> execFunc;
                lock (m_execFuncs)
                { m_execFuncs.TryGetValue(msg.Label, out execFunc); }

                // A message with no handler is dropped and not counted in the result.
                if (execFunc == null)
                {
                    TalriTia.Utility.CDebugOut.LogWarning("CMsgExecute: no handler for message " + msg.Label);
                    continue;
                }

                execFunc(msg.Label, msg);
                count++;
            }
        }
    }
}

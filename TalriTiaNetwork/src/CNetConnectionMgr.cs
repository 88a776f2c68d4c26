/*
 * Watches registered connections on one background thread that the first registration starts and
 * that ends when the list empties. Each round copies the list under the lock, ends connections
 * that are no longer valid, waits up to 50 ms for readable ones and hands each of them to its
 * callback's RecvMsg outside the lock. Registration and removal share the lock on m_items, so
 * other threads can register while the loop works on its copy.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace TalriTia.Network
{
    /// <summary>
    /// 网络连接管理器: 在网络线程上监视登记的连接, 有数据(或连接关闭)时调用 RecvMsg;
    /// RecvMsg 返回 false 或连接已失效时关闭并移除连接, 然后调用 TerminateMsg
    /// </summary>
    public abstract class CNetConnectionMgr
    {
        protected class SConnectionItem
        {
            public CNetConnection m_connection;
            public INetConnMsgCallback m_msgCb;
            public Object m_tmpData;
        }

        private List<SConnectionItem> m_items = new List<SConnectionItem>();
        private Thread m_thread = null;

        /// <summary>
        /// 等待 timeoutMs 毫秒, 返回有数据可读(或已关闭)的连接
        /// </summary>
        protected abstract List<SConnectionItem> _WaitReadable(List<SConnectionItem> items, Int32 timeoutMs);

        public Boolean AddConnection(CNetConnection connection, INetConnMsgCallback msgCb, Object tmpData)
        {
            if (connection == null || msgCb == null || !connection.IsValid())
            { return false; }

            lock (m_items)
            {
                // The same connection object cannot be registered twice.
                if (m_items.Exists(item => item.m_connection == connection))
                { return false; }

                SConnectionItem newItem = new SConnectionItem();
                newItem.m_connection = connection;
                newItem.m_msgCb = msgCb;
                newItem.m_tmpData = tmpData;
                m_items.Add(newItem);

                // This check runs inside the lock where _Run also clears m_thread, so a
                // registration that races the thread's exit starts a new thread instead of being
                // missed.
                if (m_thread == null)
                {
                    m_thread = new Thread(_Run);
                    m_thread.IsBackground = true;
                    m_thread.Name = "CNetConnectionMgr";
                    m_thread.Start();
                }
            }
            return true;
        }

        private void _Run()
        {
            while (true)
            {
                List<SConnectionItem> items;
                lock (m_items)
                {
                    if (m_items.Count == 0)
                    {
                        m_thread = null;    // 没有连接时结束线程, 下次登记时重新启动
                        return;
                    }
                    items = new List<SConnectionItem>(m_items);
                }

                List<SConnectionItem> readable = new List<SConnectionItem>();
                foreach (SConnectionItem item in items)
                {
                    if (!item.m_connection.IsValid())
                    { _Terminate(item); }
                    else
                    { readable.Add(item); }
                }

                // Reached only when every copied connection was invalid and has been removed, so
                // the next round ends the thread unless new connections were registered.
                if (readable.Count == 0)
                { continue; }

                try
                {
                    readable = _WaitReadable(readable, 50);
                }
                catch (Exception)
                {
                    // 连接在等待前被关闭, 下一轮会移除它
                    continue;
                }

                foreach (SConnectionItem item in readable)
                {
                    Boolean ok = false;
                    try
                    {
                        // A callback that throws is logged and treated as a false return, so its
                        // connection is terminated.
                        ok = item.m_msgCb.RecvMsg(item.m_connection, item.m_tmpData);
                    }
                    catch (Exception e)
                    {
                        TalriTia.Utility.CDebugOut.LogError("RecvMsg: " + e);
                    }

                    if (!ok)
                    { _Terminate(item); }
                }
            }
        }

        private void _Terminate(SConnectionItem item)
        {
            lock (m_items)
            {
                // Removal under the lock decides who terminates an item, so Close and TerminateMsg
                // run once per item; both run outside the lock.
                if (!m_items.Remove(item))
                { return; }
            }

            item.m_connection.Close();
            try
            {
                item.m_msgCb.TerminateMsg(item.m_connection, item.m_tmpData);
            }
            catch (Exception e)
            {
                TalriTia.Utility.CDebugOut.LogError("TerminateMsg: " + e);
            }
        }
    }
}

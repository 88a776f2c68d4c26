/*
 * Exposes one Queue<T> through Objects; every operation goes straight to that queue.
 */
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 队列容器
    /// </summary>
    public class CQueue<T>
    {
        private Queue<T> m_objects = new Queue<T>();

        public Queue<T> Objects
        {
            get { return m_objects; }
        }
    }
}

/*
 * Wraps a List with an optional cap: AddObject refuses an item once Limit > 0 and the count has
 * reached it. A Limit of 0 or less means no cap, and lowering Limit does not remove existing
 * items.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 列表容器; Limit 大于 0 时限制元素个数
    /// </summary>
    public class CList<T>
    {
        private List<T> m_objects = new List<T>();
        private Int32 m_limit = 0;

        public List<T> Objects
        {
            get { return m_objects; }
        }

        public Int32 Limit
        {
            get { return m_limit; }
            set { m_limit = value; }
        }

        public Boolean AddObject(T obj)
        {
            if (m_limit > 0 && m_objects.Count >= m_limit)
            { return false; }

            m_objects.Add(obj);
            return true;
        }

        public Boolean DelObject(T obj)
        {
            return m_objects.Remove(obj);
        }

        /// <summary>
        /// 遍历(回调中可以增删元素)
        /// </summary>
        public void Traversal(Action<T> action)
        {
            // Iterates over a snapshot, so the callback may add or remove items; items added
            // during the loop are not visited, and items removed during it are still visited.
            foreach (T obj in m_objects.ToArray())
            { action(obj); }
        }
    }
}

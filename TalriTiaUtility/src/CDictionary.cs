/*
 * Wraps a Dictionary. Adding to an existing key overwrites it, and looking up a missing key gives
 * default(V) instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 字典容器; GetObject 找不到时返回默认值(null)
    /// </summary>
    public class CDictionary<K, V>
    {
        private Dictionary<K, V> m_objects = new Dictionary<K, V>();

        /// <summary>
        /// Exposes the inner dictionary itself, so callers can change it directly.
        /// </summary>
        public Dictionary<K, V> Objects
        {
            get { return m_objects; }
        }

        public void AddObject(K key, V obj)
        {
            // Assignment through the indexer replaces an existing entry, where Add would throw on
            // a duplicate key.
            m_objects[key] = obj;
        }

        public V GetObject(K key)
        {
            V obj;
            return m_objects.TryGetValue(key, out obj) ? obj : default(V);
        }

        public Boolean DelObject(K key)
        {
            return m_objects.Remove(key);
        }

        public Boolean ContainsKey(K key)
        {
            return m_objects.ContainsKey(key);
        }
    }
}

/*
 * Hands out non-zero UInt32 IDs bound to objects, under one lock. Recycled IDs are reused first-in
 * first-out before any fresh ID. RecycleID frees only IDs currently in use, and GetObjectByID
 * gives null for an unknown ID.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 32位唯一ID分配器(线程安全): 0 为无效ID, 回收的ID会被再次分配
    /// </summary>
    public class CUniqueIDU32
    {
        private const UInt32 INVALID_ID = 0;

        private Object m_lock = new Object();
        /// <summary>
        /// After 4294967295 is handed out, the increment wraps to 0; from then on only recycled IDs
        /// are given, and AllocID returns 0 when none are left.
        /// </summary>
        private UInt32 m_nextID = INVALID_ID + 1;
        private Queue<UInt32> m_freeIDs = new Queue<UInt32>();
        private Dictionary<UInt32, Object> m_objects = new Dictionary<UInt32, Object>();

        public UInt32 InvalidID
        {
            get { return INVALID_ID; }
        }

        public UInt32 AllocID(Object obj)
        {
            lock (m_lock)
            {
                UInt32 id = INVALID_ID;
                if (m_freeIDs.Count > 0)
                { id = m_freeIDs.Dequeue(); }
                else if (m_nextID != INVALID_ID)
                { id = m_nextID++; }   // 溢出后 m_nextID 回到 0, 不再分配新ID

                if (id != INVALID_ID)
                { m_objects[id] = obj; }
                return id;
            }
        }

        public void RecycleID(UInt32 id)
        {
            lock (m_lock)
            {
                // Queued only when the ID was in use, so an unknown or repeated ID is never queued
                // twice.
                if (m_objects.Remove(id))
                { m_freeIDs.Enqueue(id); }
            }
        }

        public Object GetObjectByID(UInt32 id)
        {
            lock (m_lock)
            {
                Object obj;
                return m_objects.TryGetValue(id, out obj) ? obj : null;
            }
        }
    }
}

/*
 * Counts per key, keeping only positive counts: any result of 0 or less removes the key, and
 * GetNum then gives 0. For example, a count of 2 followed by SubNum 5 gives -3, so the key is
 * removed.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 按键计数; 数量减到 0 时移除该键
    /// </summary>
    public class CStatsNum<T>
    {
        private Dictionary<T, Int32> m_nums = new Dictionary<T, Int32>();

        public Int32 GetNum(T key)
        {
            Int32 num;
            return m_nums.TryGetValue(key, out num) ? num : 0;
        }

        public void AddNum(T key, Int32 num)
        {
            _SetNum(key, GetNum(key) + num);
        }

        public void SubNum(T key, Int32 num)
        {
            _SetNum(key, GetNum(key) - num);
        }

        private void _SetNum(T key, Int32 num)
        {
            if (num > 0)
            { m_nums[key] = num; }
            else
            { m_nums.Remove(key); }
        }
    }
}

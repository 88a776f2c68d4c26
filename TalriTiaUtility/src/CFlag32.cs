/*
 * Keeps up to 32 on/off flags in one UInt32, addressed by bit index. An index outside 0 to 31
 * gives mask 0, so adding or deleting it does nothing and Containd returns false.
 */
using System;

namespace TalriTia.Utility
{
    /// <summary>
    /// 32位标志集合, 参数为位序号(0-31)
    /// </summary>
    public class CFlag32
    {
        private UInt32 m_flag = 0;

        public void AddFlag(Int32 bit)
        {
            m_flag |= _Mask(bit);
        }

        public void DelFlag(Int32 bit)
        {
            m_flag &= ~_Mask(bit);
        }

        public Boolean Containd(Int32 bit)
        {
            UInt32 mask = _Mask(bit);
            // For example, bit 3 gives mask 8, and the result is true only when that bit is set.
            return mask != 0 && (m_flag & mask) == mask;
        }

        private static UInt32 _Mask(Int32 bit)
        {
            return (bit >= 0 && bit < 32) ? (1u << bit) : 0u;
        }
    }
}

using System;

namespace TalriTia.Utility
{
    /// <summary>
    /// 时间工具
    /// </summary>
    public class CBaseDateTime
    {
        /// <summary>
        /// 当前时间已超过 t 时返回 true
        /// </summary>
        public static Boolean IsExpired(DateTime t)
        {
            return DateTime.Now > t;
        }
    }
}

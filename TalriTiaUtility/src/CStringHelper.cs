/*
 * Splits by a whole-string separator, drops empty pieces and puts them into the caller's list,
 * which is cleared, or created when null. A null or empty source gives an empty list. For example,
 * "a,,b" with "," gives [a, b].
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public class CStringHelper
    {
        /// <summary>
        /// 按分隔符拆分, 忽略空段, 结果放入 result(先清空)
        /// </summary>
        public static void Split(String src, String separator, ref List<String> result)
        {
            if (result == null)
            { result = new List<String>(); }
            result.Clear();

            if (String.IsNullOrEmpty(src))
            { return; }

            result.AddRange(src.Split(new String[] { separator }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}

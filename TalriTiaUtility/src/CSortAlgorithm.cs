/*
 * Sorts a List<T> in place with a stable insertion sort; a null list or null comparison leaves it
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Utility
{
    /// <summary>
    /// 排序算法
    /// </summary>
    public class CSortAlgorithm
    {
        /// <summary>
        /// 插入排序(稳定)
        /// </summary>
        public static void InsertionSort<T>(List<T> list, Comparison<T> comparison)
        {
            if (list == null || comparison == null)
            { return; }

            for (int i = 1; i < list.Count; i++)
            {
                T cur = list[i];
                int j = i - 1;
                // Shifts only while the earlier element is strictly greater, so equal elements
                // keep their order. For example, with [2,1], 2 shifts right and 1 goes to index 0.
                while (j >= 0 && comparison(list[j], cur) > 0)
                {
                    list[j + 1] = list[j];
                    j--;
                }
                list[j + 1] = cur;
            }
        }
    }
}

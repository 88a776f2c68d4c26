/*
 * Parses table strings into typed values and caches extended creature templates. CTableHelper
 * splits delimited strings and converts each piece. CCreatureTmplEx uses it to turn a creature's
 * drop item and drop probability strings into two parallel lists. CCreatureTableEx builds one per
 * template ID on first request and keeps it in a dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Utility;

public static class CTableHelper
{
    /// <summary>
    /// Each piece goes through Convert.ChangeType, so a piece that does not parse as T throws; null
    /// or empty input yields a zero-length array. For example, "3-7" split on '-' as UInt16 gives
    /// {3, 7}.
    /// </summary>
    public static void SplitString<T>(string value, char spliter, out T[] result)
    {
        if (string.IsNullOrEmpty(value))
        {
            result = new T[0];
            return;
        }
        string[] rstrings = value.Split(spliter);

        result = new T[rstrings.Length];
        for (int i = 0; i < rstrings.Length; i++)
        {
            result[i] = (T)Convert.ChangeType(rstrings[i], typeof(T));
        }
    }

    /// <summary>
    /// Reads "min-max" into both refs; a single value sets both, and null or empty input gives 0
    /// and 0. For example, "3-8" gives 3 and 8, and "5" gives 5 and 5; parts after the second are
    /// ignored.
    /// </summary>
    public static void GetMinMaxValue16(string value, char spliter, ref Int16 min, ref Int16 max)
    {
        min = 0;
        max = 0;

        if (string.IsNullOrEmpty(value))
            return;

        string[] strs = value.Split(spliter);
        if (strs.Length >= 2)
        {
            min = Convert.ToInt16(strs[0]);
            max = Convert.ToInt16(strs[1]);
        }
        else if (strs.Length >= 1)
        {
            min = Convert.ToInt16(strs[0]);
            max = Convert.ToInt16(strs[0]);
        }

        return;
    }

    /// <summary>
    /// Same rules as GetMinMaxValue16, with 32-bit values.
    /// </summary>
    public static void GetMinMaxValue32(string value, char spliter, ref int min, ref int max)
    {
        min = 0;
        max = 0;

        if (string.IsNullOrEmpty(value))
            return;

        string[] strs = value.Split(spliter);
        if (strs.Length >= 2)
        {
            min = Convert.ToInt32(strs[0]);
            max = Convert.ToInt32(strs[1]);
        }
        else if (strs.Length >= 1)
        {
            min = Convert.ToInt32(strs[0]);
            max = Convert.ToInt32(strs[0]);
        }

        return;
    }
}

namespace GameLogic
{
public class CCreatureTmplEx
{
    private List<UInt16>    m_itemList = new List<UInt16>();
    private List<UInt16>    m_probability = new List<UInt16>();

    public CCreatureTmplEx(CCreatureTmpl tmpl)
    {
        Tmpl = tmpl;

        UInt16[] iteam0 ;
        CTableHelper.SplitString<UInt16>(tmpl.DropItem, '-', out iteam0);
        UInt16[] prob0;
        CTableHelper.SplitString<UInt16>(tmpl.DropProbability, '-', out prob0);


        // The lists are kept only when the item and probability counts match, so index i of one
        // pairs with index i of the other. For example, "101-102" with "30-70" pairs 101 with 30.
        // A mismatch is logged and both lists stay empty.
        if (iteam0.Length > 0)
        {
            if (iteam0.Length == prob0.Length)
            {
                m_itemList = new List<UInt16>(iteam0);
                m_probability = new List<UInt16>(prob0);
            }
            else
            {
                CDebugOut.LogError("<CCreatureTmplEx.CCreatureTmplEx> DropItem DropProbability length not equal");
            }
        }
    }

    public CCreatureTmpl Tmpl
    {
        get;
        private set;
    }

    public List<UInt16> ItemList
    {
        get
        {
            return m_itemList;
        }
    }

    public List<UInt16> Probability
    {
        get
        {
            return m_probability;
        }
    }
}

public class CCreatureTableEx : CSingleton<CCreatureTableEx>
{
    public Dictionary<UInt16, CCreatureTmplEx> m_dicCreatureTmplEx = new Dictionary<UInt16, CCreatureTmplEx>();

    public CCreatureTableEx()
    {
    }

    /// <summary>
    /// Returns the cached entry if present; otherwise builds one from CCreatureTable and caches it.
    /// A missing template returns null without caching, so the base table is queried again on the
    /// next call.
    /// </summary>
    public CCreatureTmplEx GetTmpl(UInt16 tmplID)
    {
        if (m_dicCreatureTmplEx.ContainsKey(tmplID))
        {
            return m_dicCreatureTmplEx[tmplID];
        }

        CCreatureTmpl tmpl = CCreatureTable.Instance.GetTmpl(tmplID);
        if (tmpl == null)
        {
            return null;
        }

        CCreatureTmplEx tmplEx = new CCreatureTmplEx(tmpl);
        m_dicCreatureTmplEx.Add(tmplID,tmplEx);

        return tmplEx;
    }
}
}

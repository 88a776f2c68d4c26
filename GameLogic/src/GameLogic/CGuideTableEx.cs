/*
 * Parses guide table strings into structured data and caches it per guide. CGuideTmplEx reads the
 * trigger as one "type-value" pair, the restrictions as ';'-separated pairs and the rewards as
 * ';'-separated entries. CGuideTableEx builds one per guide ID on first request and also collects
 * the linear guide IDs once, sorted.
 */
using UnityEngine;
using BrivaNex.Utility;
using System;
using System.Collections.Generic;

namespace GameLogic
{
public class CGuideTmplEx
{
    public struct SConditionData
    {
        public int DataType;
        public string DataValue;
    }

    public struct SGuideReward      //引导奖励
    {
        public byte rewardType;
        public UInt16 id;
        public UInt16 num;
    }


    private List<SConditionData> m_restrictData = new List<SConditionData>();
    private List<SGuideReward> m_guideRewardList = new List<SGuideReward>();

    public CGuideTmplEx(CGuideTmpl it)
    {
        GuideTmpl = it;

        string[] conditions2;
        CTableHelper.SplitString<string>(it.Trigger, '-', out conditions2);
        // Trigger must split into exactly two parts. Otherwise the error is logged and
        // construction stops, leaving TriggerData at its default and the restriction and reward
        // lists empty.
        if (conditions2.Length != 2)
        {
            CDebugOut.LogError(string.Format("<CGuideTmplEx> Guide ID <{0}> Type-Value(format error) {1}", it.Index, it.Trigger));
            return;
        }
        SConditionData scd;
        scd = new SConditionData();
        scd.DataType = Convert.ToInt32(conditions2[0]);
        scd.DataValue = conditions2[1];
        TriggerData = scd;

        string[] conditions = new string[0];
        // Restrict may be empty; each ';' entry must be "type-value", and malformed entries are
        // logged and skipped while the rest are kept.
        if (!string.IsNullOrEmpty(it.Restrict))
            CTableHelper.SplitString<string>(it.Restrict, ';', out conditions);
        foreach (string condition in conditions)
        {
            string[] conditions1;
            CTableHelper.SplitString<string>(condition, '-', out conditions1);
            if (conditions1.Length != 2)
            {
                CDebugOut.LogError(string.Format("<CGuideTmplEx> Guide ID <{0}> Type-Value(format error) {1}", it.Index, it.Restrict));
                continue;
            }

            SConditionData condData;
            condData = new SConditionData();
            condData.DataType = Convert.ToInt32(conditions1[0]);
            condData.DataValue = conditions1[1];

            m_restrictData.Add(condData);
        }

        string rewards = it.Reward;
        string[] rewards0;
        CTableHelper.SplitString<string>(rewards, ';', out rewards0);
        foreach (string reward in rewards0)
        {
            string[] rewards1;
            CTableHelper.SplitString<string>(reward, '-', out rewards1);

            // A reward is either "type-num", with id set to 0, or "type-id-num"; entries with any
            // other part count are ignored without a log. For example, "1-100;2-3001-2" gives type
            // 1 with num 100, then type 2 with id 3001 and num 2.
            if (rewards1.Length == 2)
            {
                SGuideReward sgr = new SGuideReward();
                sgr.rewardType = Convert.ToByte(rewards1[0]);
                sgr.num = Convert.ToUInt16(rewards1[1]);
                sgr.id = 0;
                m_guideRewardList.Add(sgr);
            }
            else if (rewards1.Length == 3)
            {
                SGuideReward sgr = new SGuideReward();
                sgr.rewardType = Convert.ToByte(rewards1[0]);
                sgr.id = Convert.ToUInt16(rewards1[1]);
                sgr.num = Convert.ToUInt16(rewards1[2]);
                m_guideRewardList.Add(sgr);
            }
        }
    }

    public CGuideTmpl GuideTmpl
    {
        get;
        private set;
    }
    public SConditionData TriggerData
    {
        get;
        private set;
    }

    public List<SConditionData> RestrictData
    {
        get
        {
            return m_restrictData;
        }
    }
    public List<SGuideReward> GuideRewardList
    {
        get
        {
            return m_guideRewardList;
        }
    }
}

public class CGuideTableEx : TalriTia.Utility.CSingleton<CGuideTableEx>
{
    private Dictionary<UInt16, CGuideTmplEx> m_dicGuideTmplEx = new Dictionary<UInt16, CGuideTmplEx>();
    private List<UInt16> m_listLinearGuideID = new List<UInt16>();

    public CGuideTableEx()
    {
    }

    /// <summary>
    /// Same cached lookup as the other table extensions: a missing base template returns null and
    /// is not cached.
    /// </summary>
    public CGuideTmplEx GetTmplEx(UInt16 tmplID)
    {
        if (m_dicGuideTmplEx.ContainsKey(tmplID))
        {
            return m_dicGuideTmplEx[tmplID];
        }

        CGuideTmpl tmpl = CGuideTable.Instance.GetTmpl(tmplID);
        if (tmpl == null)
        {
            return null;
        }

        CGuideTmplEx tmplEx = new CGuideTmplEx(tmpl);
        m_dicGuideTmplEx.Add(tmplID, tmplEx);

        return tmplEx;
    }

    /// <summary>
    /// Built on first call by scanning every guide template for the linear type, then sorted
    /// ascending; later calls return the same list object. If no guide is linear, the list stays
    /// empty and the scan repeats on each call.
    /// </summary>
    public List<UInt16> GetLinearGuideIDList()
    {
        if (m_listLinearGuideID.Count > 0)
            return m_listLinearGuideID;

        foreach (var item in CGuideTable.Instance.Tmpls)
        {
            if (item.Value.GuideType == (byte)CGuideEnum.EGuideType.E_LINEAR)
            {
                m_listLinearGuideID.Add(item.Key);
            }
        }

        m_listLinearGuideID.Sort();
        return m_listLinearGuideID;
    }
}
}

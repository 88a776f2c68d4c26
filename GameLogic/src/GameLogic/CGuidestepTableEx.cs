/*
 * Parses guide step strings and caches the result per step ID. Each step's ';'-separated "type-id"
 * targets become typed pairs and its ';'-separated positions are kept as raw strings.
 * CGuidestepTableEx builds one such object per ID on first request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameLogic
{
public class CGuidestepTmplEx
{
    public struct STargetTypeID
    {
        public CGuideEnum.EGuideStepTargetType TargetType;
        public UInt16 TargetID;
    }


    private List<STargetTypeID> m_targetTypeIDList = new List<STargetTypeID>();
    private List<string> m_positionList = new List<string>();

    public CGuidestepTmplEx(CGuidestepTmpl it)
    {
        StepTmpl = it;

        string[] vals = StepTmpl.TargetTypeID.Split(';');
        foreach (string val in vals)
        {
            // A target entry must split into exactly two parts; others are logged and skipped. For
            // example, "1-20;2-35" gives two pairs: type 1 with ID 20 and type 2 with ID 35.
            string[] keys = val.Split('-');
            if (keys.Length != 2)
            {
                Debug.LogError("CGuidestepTmplEx <" + it.Index + "> " + val);
                continue;
            }

            STargetTypeID key;
            key = new STargetTypeID();
            key.TargetType = (CGuideEnum.EGuideStepTargetType)Convert.ToByte(keys[0]);
            key.TargetID = Convert.ToUInt16(keys[1]);
            m_targetTypeIDList.Add(key);
        }


        // Positions are not parsed further; each ';' piece, including an empty one, becomes one
        // list entry.
        string[] positions = StepTmpl.Position.Split(';');
        foreach (string pos in positions)
        {
            m_positionList.Add(pos);
        }
    }

    public CGuidestepTmpl StepTmpl
    {
        get;
        private set;
    }
    public List<STargetTypeID> TargetTypeIDList
    {
        get
        {
            return m_targetTypeIDList;
        }
    }
    public List<string> PositionList
    {
        get
        {
            return m_positionList;
        }
    }
}

public class CGuidestepTableEx : TalriTia.Utility.CSingleton<CGuidestepTableEx>
{
    private Dictionary<UInt16, CGuidestepTmplEx> m_dicGuidestepTmplEx = new Dictionary<UInt16, CGuidestepTmplEx>();

    public CGuidestepTableEx()
    {
    }

    /// <summary>
    /// A missing base template returns null and is not cached, so the base table is queried again
    /// next time.
    /// </summary>
    public CGuidestepTmplEx GetTmplEx(UInt16 tmplID)
    {
        if (m_dicGuidestepTmplEx.ContainsKey(tmplID))
        {
            return m_dicGuidestepTmplEx[tmplID];
        }

        CGuidestepTmpl tmpl = CGuidestepTable.Instance.GetTmpl(tmplID);
        if (tmpl == null)
        {
            return null;
        }

        CGuidestepTmplEx tmplEx = new CGuidestepTmplEx(tmpl);
        m_dicGuidestepTmplEx.Add(tmplID, tmplEx);

        return tmplEx;
    }
}
}

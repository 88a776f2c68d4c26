/*
 * Extends item templates with a resolved icon and caches lookups both per ID and per type.
 * CItemTmplEx splits the item's icon name into atlas and sprite. CItemTableEx builds these on
 * first request and collects template IDs by item type once per type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameLogic
{
public class CItemTmplEx
{
    CItemTmpl itemTmpl;

    public CItemTmplEx(CItemTmpl it)
    {
        itemTmpl = it;

        // "atlasName;sprite" uses the named atlas, and a bare sprite name uses AtlasIcon01. Three
        // or more parts use AtlasIcon01 with an empty sprite. The atlas is null while
        // MbAtlasReference.MInstance is null.
        string[] vIcon = itemTmpl.IconName.Split(';');
        if (vIcon.Length == 2)
        {
            this.IconAtlas  = MbAtlasReference.MInstance != null ? MbAtlasReference.MInstance.GetAltas(vIcon[0]) : null;
            this.IconSprite = vIcon[1];
        }
        else if (vIcon.Length == 1)
        {
            this.IconAtlas = MbAtlasReference.MInstance != null ? MbAtlasReference.MInstance.GetAltas("AtlasIcon01") : null;
            this.IconSprite = vIcon[0];
        }
        else
        {
            this.IconAtlas  = MbAtlasReference.MInstance != null ? MbAtlasReference.MInstance.GetAltas("AtlasIcon01") : null;
            this.IconSprite = string.Empty;
        }
    }

    public UIAtlas          IconAtlas { get; private set; }
    public string           IconSprite { get; private set; }
    public CItemTmpl        ItemTmpl
    {
        get
        {
            return itemTmpl;
        }
    }
}

public class CItemTableEx : TalriTia.Utility.CSingleton<CItemTableEx>
{
    public Dictionary<UInt16, CItemTmplEx> m_dicItemTmplEx = new Dictionary<UInt16, CItemTmplEx>();
    public Dictionary<CItemEnum.EItemType, List<UInt16>> m_dicTypeList = new Dictionary<CItemEnum.EItemType, List<UInt16>>();

    public CItemTableEx()
    {
    }

    public CItemTmplEx GetItemTmplEx(UInt16 tmplID)
    {
        if (m_dicItemTmplEx.ContainsKey(tmplID))
        {
            return m_dicItemTmplEx[tmplID];
        }

        CItemTmpl tmpl = CItemTable.Instance.GetTmpl(tmplID);
        if (tmpl == null)
        {
            return null;
        }
        
        CItemTmplEx tmplEx = new CItemTmplEx(tmpl);
        m_dicItemTmplEx.Add(tmplID,tmplEx);

        return tmplEx;
    }

    /// <summary>
    /// Collects every item template whose Type equals the enum's int value and caches the list per
    /// type, even when it is empty, so each type is scanned at most once.
    /// </summary>
    public List<UInt16> GetItemListByType(CItemEnum.EItemType type)
    {
        if (m_dicTypeList.ContainsKey(type))
            return m_dicTypeList[type];

        List<UInt16> tmplList = new List<UInt16>();
        foreach (var item in CItemTable.Instance.Tmpls)
        {
            if (item.Value.Type != (int)type)
                continue;

            tmplList.Add(item.Key);
        }

        m_dicTypeList.Add(type, tmplList);

        return tmplList;
    }
}
}

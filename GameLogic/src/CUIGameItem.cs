/*
 * Wraps an item template ID for UI use, loading its CItemTmplEx from the CItemTableEx singleton on
 * the first access to baseItem and caching it. A null lookup result is retried on each access, and
 * color is always white.
 */
using TalriTia.Utility;
using uIL;
using U3D_Render;
using UnityEngine;
using GameLogic;


public class CUIGameItem
{
    public string name;         //缓存中的道具名字
    private ushort m_baseItemID;
    private CItemTmplEx m_baseItem;

    public CUIGameItem(ushort baseItemID)
    {
        this.m_baseItemID = baseItemID;
    }

    public ushort baseItemID
    {
        get { return this.m_baseItemID; }
    }

    public CItemTmplEx baseItem
    {
        get
        {
            if (m_baseItem == null)
            {
                this.m_baseItem = CSingleton<CItemTableEx>.Instance.GetItemTmplEx(this.m_baseItemID);
            }
            return this.m_baseItem;
        }
    }

    public Color color
    {
        get
        {
            return UnityEngine.Color.white;
        }
    }

    
}

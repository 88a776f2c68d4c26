/*
 * Shows a filtered backpack list of item templates and reports item clicks and closing to one
 * owner callback. SetUIContent stores a CUIContent and rebuilds the list for a starting filter.
 * Clicking a filter button rebuilds the list for the new filter, while RefreshWindow only syncs
 * the filter toggles to the current filter. Each list entry is a spawned MbUIBackPack01Item; its
 * clicks come back through _cbBtnPlantItemClick and go out as EO_CLICK_ITEM with the item
 * template. The current filter is kept in m_currentStoreFilter, so repeated clicks on the active
 * button are ignored.
 */
using UnityEngine;
using System;
using TalriTia.Net;
using TalriTia.Utility;
using TalriTia.Utility.Collect;
using GameLogic;
using UILib;
using BrivaNex;
using BrivaNex.Utility;

public class MbUIBackPack01 : MonoBehaviour
{
    #region variable and get set func
    public CbOperateHandler OperateHandler
    {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }
    private CbOperateHandler m_cbOperateHandler;
    private CUIContent m_uiContent;

    public GameObject m_ObjPlantListRoot;
    public GameObject m_ObjClose;
    public GameObject[] m_ListStoreFilterObj;
    public UIGrid m_GridBackpackFilter;
    public UIScrollView m_ScvBackpack;

    private MbUIBackPackFilter.EUIStoreFilter m_currentStoreFilter;
    #endregion variable and get set func

    #region class
    private CCBParam m_cbParam = new CCBParam();
    /// <summary>
    /// Input for one window build. Counts for unlocked items come from creatureStatsNum,
    /// typeStatsNum or the player's item bag, depending on the item type; filterLockStateFlags
    /// marks the filter buttons to hide.
    /// </summary>
    public class CUIContent
    {
        public CPlayer player;
        public CStatsNum<ushort> creatureStatsNum;
        public CStatsNum<byte> typeStatsNum;
        public CList<CItemTmpl> itemUnlockedList;
        public CList<CItemTmpl> itemLockedList;

        public CFlag32 filterLockStateFlags = new CFlag32();

        public static void SortItemList(CList<CItemTmpl> list)
        {
            if (null == list) return;

            // Sorts in place, so each rebuild also reorders the caller's lists held in CUIContent.
            CSortAlgorithm.InsertionSort(list.Objects, CItemSort.Compare);
        }

        public static class CItemSort
        {
            public static int Compare(CItemTmpl x, CItemTmpl y)
            {
                // Orders by ascending Index; a null operand or an equal Index compares as -1, so
                // the method never returns 0.
                if (x == null || y == null)
                {
                    return -1;
                }

                if (x.Index > y.Index)
                {
                    return 1;
                }

                return -1;
            }
        }
    }

    public class CCBParam : UnityEngine.Object
    {
        public CItemTmpl itemTmpl;
    }

    /// <summary>
    /// 击碎后,操作记录
    /// </summary>
    private COPRecord m_opRecord = new COPRecord();
    public class COPRecord
    {
    }
    #endregion class

    #region Unity func

    // Use this for initialization
    void Awake()
    {
        // Looked up by child path on wake, replacing any value set in the inspector.
        m_ScvBackpack = CObjectHelper.FindChildComponentByPath<UIScrollView>(gameObject, "ScrollView");
    }
    void Start()
    {
        if (m_ListStoreFilterObj != null)
        {
            // Every non-null filter button shares one click handler, which tells the filters apart
            // by the MbUIBackPackFilter on the clicked object.
            foreach (GameObject filterBtn in m_ListStoreFilterObj)
            {
                if (filterBtn != null)
                {
                    UIEventListener.Get(filterBtn).onClick = _cbOnClickStoreFilter;
                }
            }
        }

        if (m_ObjClose != null)
        {
            UIEventListener.Get(m_ObjClose).onClick = _cbOnClickClose;
        }
    }
    void OnEnable()
    {
    }
    #endregion

    #region operating func

    /// <summary>
    /// Until this runs, filter clicks build nothing, because _initialPlantBackpack returns early
    /// while the content is null.
    /// </summary>
    public void SetUIContent(CUIContent uiContent, MbUIBackPackFilter.EUIStoreFilter initFilter)
    {
        m_uiContent = uiContent;
        _initialPlantBackpack(initFilter);
    }
    public void RefreshWindow()
    {
        _updateBackPackFilterState();
    }

    private void _resetBackpack()
    {
        // Clears the list and falls back to E_ANIMAL as the remembered filter; the caller may
        // overwrite that value afterwards.
        CUIManager.DestroyChilds(m_ObjPlantListRoot.transform);
        m_currentStoreFilter = MbUIBackPackFilter.EUIStoreFilter.E_ANIMAL;

        _repositionTableOrGrid(m_ObjPlantListRoot);
    }
    private void _initialPlantBackpack(MbUIBackPackFilter.EUIStoreFilter filter)
    {
        if (m_uiContent == null)
        {
            return;
        }

        if (m_ObjPlantListRoot == null)
        {
            return;
        }

        // Existing entries are destroyed first, so every rebuild starts from an empty list.
        CUIManager.DestroyChilds(m_ObjPlantListRoot.transform);

        CList<byte> showTypes = new CList<byte>();
        // Maps the filter to the item types it shows. For example, E_PLANT keeps seeds and crops,
        // while E_UNDEF2 leaves the set empty, so no items are created.
        switch (filter)
        {
            case MbUIBackPackFilter.EUIStoreFilter.E_PLANT:
                showTypes.AddObject((byte)CItemEnum.EItemType.EIT_PLANT_SEED);
                showTypes.AddObject((byte)CItemEnum.EItemType.EIT_PLANT_CROP);
                break;

            case MbUIBackPackFilter.EUIStoreFilter.E_ANIMAL:
                showTypes.AddObject((byte)CItemEnum.EItemType.EIT_PERSONAL_ANIMAL);
                break;

            case MbUIBackPackFilter.EUIStoreFilter.E_EQUIPMENT:
                showTypes.AddObject((byte)CItemEnum.EItemType.EIT_EQUIPMENT);
                break;

            default:
				break;
        }

        // unlocked items creation
        if (m_uiContent.itemUnlockedList != null && m_uiContent.creatureStatsNum != null)
        {
            CUIContent.SortItemList(m_uiContent.itemUnlockedList);

            foreach (CItemTmpl itemTmpl in m_uiContent.itemUnlockedList.Objects)
            {
                bool filterOk = showTypes.Objects.Exists(param => itemTmpl.Type == param);
                if (filterOk)
                {
                    // The count shown depends on the type. Seeds and crops use the per-type total,
                    // animals are looked up in creatureStatsNum by Value1, and equipment is read
                    // from the player's bag by template Index.
                    switch ((CItemEnum.EItemType)itemTmpl.Type)
                    {
                        case CItemEnum.EItemType.EIT_PLANT_SEED:
                            _createBackpackItem(itemTmpl, true, m_uiContent.typeStatsNum.GetNum((byte)CItemEnum.EItemType.EIT_PLANT_SEED), m_ObjPlantListRoot);
                            break;

                        case CItemEnum.EItemType.EIT_PLANT_CROP:
                            _createBackpackItem(itemTmpl, true, m_uiContent.typeStatsNum.GetNum((byte)CItemEnum.EItemType.EIT_PLANT_CROP), m_ObjPlantListRoot);
                            break;

                        case CItemEnum.EItemType.EIT_PERSONAL_ANIMAL:
                            _createBackpackItem(itemTmpl, true, m_uiContent.creatureStatsNum.GetNum((ushort)itemTmpl.Value1), m_ObjPlantListRoot);
                            break;

                        case CItemEnum.EItemType.EIT_EQUIPMENT:
                            _createBackpackItem(itemTmpl, true, m_uiContent.player.ItemBag.ItemNums.GetNum(itemTmpl.Index), m_ObjPlantListRoot);
                            break;
                    }
                }
            }
        }

        // locked items creation
        if (m_uiContent.itemLockedList != null)
        {
            CUIContent.SortItemList(m_uiContent.itemLockedList);

            foreach (CItemTmpl itemTmpl in m_uiContent.itemLockedList.Objects)
            {
                // add the locked item filter for animal and planting
                bool filterOk = showTypes.Objects.Exists(param => itemTmpl.Type == param);
                    if (filterOk)
                    {
                        _createBackpackItem(itemTmpl, false, 0, m_ObjPlantListRoot);
                    }
            }
        }

        // Walks filter indices 0 through 3, so m_ListStoreFilterObj is expected to hold at least
        // four entries in EUIStoreFilter order. A button whose index is in filterLockStateFlags is
        // hidden; the others are shown.
        for (int i = 0; i <= (int)MbUIBackPackFilter.EUIStoreFilter.E_UNDEF2; ++i)
        {
            if (m_ListStoreFilterObj[i] != null)
            {
                if (m_uiContent.filterLockStateFlags.Containd(i))
                {
                    NGUITools.SetActive(m_ListStoreFilterObj[i], false);
                }
                else
                {
                    NGUITools.SetActive(m_ListStoreFilterObj[i], true);
                }
            }
        }
        // update current backpack UI content
        m_currentStoreFilter = filter;
        // The filter is recorded only after a full build, so the early returns above keep the
        // previous filter. The layout pass then positions the new children.
        _repositionTableOrGrid(m_ObjPlantListRoot);
    }

    private void _createBackpackItem(CItemTmpl itemTmpl, bool isUnlocked, int count, GameObject parent)
    {
        GameObject itemItem = MbUIManager.MInstance.SpawnUIObject(parent, CPrefabFile.MUI_BackPack01Item);
        if (itemItem == null)
        {
            return;
        }

        // Names each entry by its template Index; for example, Index 12 gives
        // MUI_BackPack01_Item_12.
        itemItem.name = string.Format("MUI_BackPack01_Item_{0}", itemTmpl.Index);

        MbUIBackPack01Item script = itemItem.GetComponent<MbUIBackPack01Item>();
        // Item clicks route back through this window rather than going straight to the owner.
        script.OperateHandler = _cbBtnPlantItemClick;

        MbUIBackPack01Item.CUIContent uiContent = new MbUIBackPack01Item.CUIContent();
        uiContent.player = m_uiContent.player;
        uiContent.itemTmpl = itemTmpl;
        uiContent.count = count;
        // The limit is fetched for every entry. The unlock level is looked up only for locked
        // entries and keeps its default otherwise.
        uiContent.limit = CSingleton<CItemSystem>.Instance.ItemUnlockChecker.GetItemLimit(itemTmpl.Index);
        uiContent.isUnlocked = isUnlocked;
        if (!isUnlocked)
        {
            uiContent.unlockLevel = CSingleton<CItemSystem>.Instance.ItemUnlockChecker.GetItemUnlockLevel(itemTmpl.Index);
        }

        script.SetUIContent(uiContent);
    }

    private void _repositionTableOrGrid(GameObject parent)
    {
        if (parent == null)
        {
            return;
        }

        UITable uiTable = parent.GetComponent<UITable>();
        UIGrid uiGrid = parent.GetComponent<UIGrid>();
        // A UITable takes precedence when the parent carries both components; with neither,
        // nothing is repositioned.
        if (uiTable != null)
        {
            CUITable.RepositionNow(parent);
        }
        else if (uiGrid != null)
        {
            CUIGrid.RepositionNow(parent);
        }
    }

    private void _updateBackPackFilterState()
    {
        foreach (GameObject gb in m_ListStoreFilterObj)
        {
            if (gb == null)
            {
                continue;
            }

            MbUIBackPackFilter script = gb.GetComponent<MbUIBackPackFilter>();
            if (script == null)
            {
                continue;
            }

            // Switches on only the toggle of the button that matches the current filter, and stops
            // at the first match.
            if (script.m_StoreFilter == m_currentStoreFilter)
            {
                UIToggle script1 = gb.GetComponent<UIToggle>();
                if (script1 != null)
                {
                    script1.value = true;
                    break;
                }
            }
        }

        if (m_GridBackpackFilter != null)
        {
            // Asks the grid to lay out the filter buttons again on its next update.
            m_GridBackpackFilter.repositionNow = true;
        }
    }
    #endregion operating func

    #region call back func
    private void _cbOnClickStoreFilter(GameObject target)
    {
        MbUIBackPackFilter script = target.GetComponent<MbUIBackPackFilter>();
        // Clicking the filter that is already active does nothing, so the list is not rebuilt.
        if (m_currentStoreFilter == script.m_StoreFilter)
        {
            return;
        }

        switch (script.m_StoreFilter)
        {
            case MbUIBackPackFilter.EUIStoreFilter.E_ANIMAL:
                _initialPlantBackpack(MbUIBackPackFilter.EUIStoreFilter.E_ANIMAL);
                break;

            case MbUIBackPackFilter.EUIStoreFilter.E_PLANT:
                _initialPlantBackpack(MbUIBackPackFilter.EUIStoreFilter.E_PLANT);
                break;

            // Filters other than animal and plant, including E_EQUIPMENT, only clear the list. The
            // clicked filter is then stored, so the same button is ignored next time.
            default:
                _resetBackpack();
                m_currentStoreFilter = script.m_StoreFilter;
                break;
        }
    }

    private void _cbOnClickClose(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_CLOSE, null);
        }
    }
    /// <summary>
    /// Converts the item's own callback data into this window's CCBParam and raises EO_CLICK_ITEM;
    /// other item operations are ignored.
    /// </summary>
    private void _cbBtnPlantItemClick(GameObject target, MbUIBackPack01Item.EOperate eOperate, UnityEngine.Object param)
    {
        switch (eOperate)
        {
            case MbUIBackPack01Item.EOperate.EO_PLANT_CLICK:
                if (m_cbOperateHandler != null)
                {
                    CCBParam a = new CCBParam();
                    a.itemTmpl = ((MbUIBackPack01Item.CCBParam)param).itemTmpl;
                    m_cbOperateHandler(target, EOperate.EO_CLICK_ITEM, a);
                }
                break;
        }
    }
    #endregion call back func

    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    #region enum
    public enum EOperate
    {
        EO_INVALID = 0,
        EO_CLICK_ITEM,
        EO_CLOSE,
    }
    #endregion enum
}

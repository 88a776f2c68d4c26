/*
 * A plain item panel for the booth and warehouse views: a title, filter tabs, a grid of
 * MbUIStorageItemSlot slots (cloned from the inactive "Grid/Slot" template, each with a "Label")
 * and a close button. The slots show CUIGameItem entries and report clicks by slot index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LSScripts
{
    /// <summary>
    /// Holds one item panel built from a prefab, with its slots, title label and the callbacks the
    /// caller sets for slot, tab and close clicks.
    /// </summary>
    public class LSSlotPanel
    {
        public GameObject Root { get; private set; }
        public Action<int> OnSlotClick;
        public Action<GameObject> OnTabClick;
        public Action OnClose;

        private GameObject m_grid;
        private GameObject m_slotTemplate;
        private UILabel m_lblTitle;
        private List<CUIGameItem> m_items = new List<CUIGameItem>();
        private List<GameObject> m_slots = new List<GameObject>();

        /// <summary>
        /// Builds a panel from the prefab at path and returns null when LSUITools.LoadPanel finds
        /// none. A missing Grid, Grid/Slot, LabelTitle or ButtonClose child leaves its field unset,
        /// and the other methods check for that. Each tab type is searched with inactive children
        /// included, so tabs hidden at load time still get the click handler.
        /// </summary>
        public static LSSlotPanel Load(string path, params Type[] tabTypes)
        {
            GameObject root = LSUITools.LoadPanel(path);
            if (root == null)
                return null;

            LSSlotPanel panel = new LSSlotPanel();
            panel.Root = root;
            panel.m_grid = CObjectHelper.FindChildObjByPath(root, "Grid");
            panel.m_slotTemplate = CObjectHelper.FindChildObjByPath(root, "Grid/Slot");
            panel.m_lblTitle = CObjectHelper.FindChildComponentByPath<UILabel>(root, "LabelTitle");
            // The template is only cloned, never shown, so it is hidden to keep it out of the
            // grid.
            if (panel.m_slotTemplate != null)
                panel.m_slotTemplate.SetActive(false);

            GameObject btnClose = CObjectHelper.FindChildObjByPath(root, "ButtonClose");
            if (btnClose != null)
                UIEventListener.Get(btnClose).onClick = panel._onCloseClick;
            foreach (Type tabType in tabTypes)
            {
                foreach (Component tab in root.GetComponentsInChildren(tabType, true))
                    UIEventListener.Get(tab.gameObject).onClick = panel._onTabClick;
            }
            return panel;
        }

        public void SetTitle(string title)
        {
            if (m_lblTitle != null)
                m_lblTitle.text = title;
        }

        /// <summary>
        /// 显示 items (null 为空格子) 及各格子的文字
        /// </summary>
        public void SetSlots(List<CUIGameItem> items, List<string> texts)
        {
            // The list is kept before the grid check, so _getItem serves the new list even when no
            // slots can be built.
            m_items = items;
            if (m_grid == null || m_slotTemplate == null)
                return;

            // Slots are only ever added, never destroyed: the pool grows to the largest list seen,
            // and surplus slots are hidden below.
            while (m_slots.Count < items.Count)
            {
                GameObject slotObj = NGUITools.AddChild(m_grid, m_slotTemplate);
                // The object name counts from 1 while slot.slot counts from 0, so the third clone
                // is named Slot3 and holds slot 2.
                slotObj.name = "Slot" + (m_slots.Count + 1);
                MbUIStorageItemSlot slot = slotObj.GetComponent<MbUIStorageItemSlot>();
                if (slot != null)
                {
                    slot.slot = m_slots.Count;
                    // Slots fetch their item through _getItem by index, so they always read the
                    // current m_items.
                    slot.getItemHandler = _getItem;
                }
                UIEventListener.Get(slotObj).onClick = _onSlotClick;
                m_slots.Add(slotObj);
            }
            for (int i = 0; i < m_slots.Count; ++i)
            {
                // With 5 pooled slots and 3 items, slots 0 to 2 are shown with texts[0] to
                // texts[2] and slots 3 and 4 are hidden; texts needs at least items.Count entries.
                bool used = i < items.Count;
                m_slots[i].SetActive(used);
                UILabel label = CObjectHelper.FindChildComponentByPath<UILabel>(m_slots[i], "Label");
                if (used && label != null)
                    label.text = texts[i];
            }
            UILib.CUIGrid.RepositionNow(m_grid);
        }

        public void Show(bool show)
        {
            if (show)
                LSUITools.ShowPanel(Root);
            else
                LSUITools.ClosePanel(Root);
        }

        public bool IsShown
        {
            get { return Root != null && Root.activeInHierarchy; }
        }

        CUIGameItem _getItem(int slot)
        {
            return slot >= 0 && slot < m_items.Count ? m_items[slot] : null;
        }

        void _onSlotClick(GameObject target)
        {
            // The position in m_slots equals the slot index given at creation, because clones are
            // appended in order and never removed.
            int index = m_slots.IndexOf(target);
            if (index >= 0 && OnSlotClick != null)
                OnSlotClick(index);
        }

        void _onTabClick(GameObject target)
        {
            if (OnTabClick != null)
                OnTabClick(target);
        }

        void _onCloseClick(GameObject target)
        {
            // The panel is closed before OnClose runs, so the callback finds it already hidden.
            Show(false);
            if (OnClose != null)
                OnClose();
        }
    }
}

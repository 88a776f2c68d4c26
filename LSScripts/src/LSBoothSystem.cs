/*
 * Booth script (MbTradeSystem). A player has BoothNum booth slots (PTBuf.CEntityBooth, kept in the
 * player's script data). The booth panel shows them (booth market tab) or the adverts of others
 * (order market tab); an empty booth is filled from the warehouse, a filled one is taken back.
 * The warehouse panel shows the item bag as raw materials or products. The deal monitor lists
 * what is on sale and what was sold. Offline the work is done here on the item bag; online the
 * trade requests go to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;
using PTBuf;

namespace LSScripts
{
    public class LSBoothSystem
    {
        public static readonly string MUI_Booth01 = "UI01/Trade01/MUI_Booth01";
        public static readonly string MUI_Warehouse01 = "UI01/Trade01/MUI_Warehouse01";

        private LSSlotPanel m_boothPanel;
        private LSSlotPanel m_warehousePanel;
        private MbUITradeFilter.EUITypeFilter m_boothFilter = MbUITradeFilter.EUITypeFilter.E_BOOTH_MARKET;
        private MbUIWarehouseFilter.EWarehouseFilter m_warehouseFilter = MbUIWarehouseFilter.EWarehouseFilter.RAWMATERIAL;
        private ulong m_boothPlayerID;
        private bool m_isTrade;
        private List<ushort> m_warehouseItems = new List<ushort>();
        private float m_nextRefreshTime = 0.0f;

        public void C_OnLoadHomeData()
        {
            if (CSingleton<CTradeSystem>.Instance.SystemData == null)
                CSingleton<CTradeSystem>.Instance.SystemData = new LSTradeData();

            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CEntityBoothList boothList = new CEntityBoothList();
                CMsgGC2GWReqGetEntityBoothList req = new CMsgGC2GWReqGetEntityBoothList();
                req.Serialize(ref boothList);
                MbTradeSystem.MInstance.SendMessage(req, new CMsgGW2GCResGetEntityBoothList());
                return;
            }
            _getBooths(player);
        }

        public void C_ShowBoothPanel(ulong playerID)
        {
            m_boothPlayerID = playerID;
            if (m_boothPanel == null || m_boothPanel.Root == null)
            {
                m_boothPanel = LSSlotPanel.Load(MUI_Booth01, typeof(MbUITradeFilter));
                if (m_boothPanel == null)
                    return;
                m_boothPanel.OnSlotClick = _onBoothSlotClick;
                m_boothPanel.OnTabClick = _onBoothTabClick;
            }
            m_boothPanel.Show(true);
            _refreshBoothPanel();
        }

        public void C_ShowWarehousePanel(bool isTrade)
        {
            m_isTrade = isTrade;
            if (m_warehousePanel == null || m_warehousePanel.Root == null)
            {
                m_warehousePanel = LSSlotPanel.Load(MUI_Warehouse01, typeof(MbUIWarehouseFilter));
                if (m_warehousePanel == null)
                    return;
                m_warehousePanel.OnSlotClick = _onWarehouseSlotClick;
                m_warehousePanel.OnTabClick = _onWarehouseTabClick;
            }
            m_warehousePanel.Show(true);
            _refreshWarehousePanel();
        }

        public void C_ShowDealMonitorPanel()
        {
            LSTradeData tradeData = CSingleton<CTradeSystem>.Instance.SystemData as LSTradeData;
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CEntityAdvertList adverts = new CEntityAdvertList();
                CMsgGC2CTReqGetEntityAdvertList req = new CMsgGC2CTReqGetEntityAdvertList();
                req.Serialize(ref adverts);
                MbTradeSystem.MInstance.SendMessage(req, new CMsgCT2GCResGetEntityAdvertList());
            }

            List<string> lines = new List<string>();
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player != null)
            {
                foreach (CEntityBooth booth in _getBooths(player))
                {
                    if (booth.ItemID != 0)
                        lines.Add(CLanguageManager.Get("loc_deal_onsale", _itemText(booth.ItemID, booth.ItemNum), booth.TotalPrice.ToString()));
                }
            }
            if (tradeData != null)
            {
                foreach (CEntityBooth deal in tradeData.Deals)
                    lines.Add(CLanguageManager.Get("loc_deal_sold", _itemText(deal.ItemID, deal.ItemNum), deal.TotalPrice.ToString(), deal.TraderName));
            }
            if (lines.Count == 0)
                lines.Add(CLanguageManager.Get("loc_deal_none"));
            LSUITools.ShowDialog("loc_deal_monitor", "loc_deal_list", string.Join("\n", lines.ToArray()));
        }

        public void C_OnUpdate()
        {
            if (Time.time < m_nextRefreshTime)
                return;
            m_nextRefreshTime = Time.time + 1.0f;
            // 打开的界面跟随数据 (如道具数量的变化)
            if (m_boothPanel != null && m_boothPanel.IsShown)
                _refreshBoothPanel();
            if (m_warehousePanel != null && m_warehousePanel.IsShown)
                _refreshWarehousePanel();
        }

        List<CEntityBooth> _getBooths(CPlayer player)
        {
            LSPlayerData data = LSPlayerData.S_GetMainPlayerData();
            if (data == null)
                return new List<CEntityBooth>();
            while (data.Booths.Count < player.Attribute.BoothNum)
            {
                CEntityBooth booth = new CEntityBooth();
                booth.EntityID = player.InstID;
                booth.BoothIndex = (uint)data.Booths.Count;
                data.Booths.Add(booth);
            }
            return data.Booths;
        }

        void _refreshBoothPanel()
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;
            List<CUIGameItem> items = new List<CUIGameItem>();
            List<string> texts = new List<string>();
            if (m_boothFilter == MbUITradeFilter.EUITypeFilter.E_BOOTH_MARKET)
            {
                // 只有主角的摊位数据在本地
                List<CEntityBooth> booths = m_boothPlayerID == player.InstID ? _getBooths(player) : new List<CEntityBooth>();
                foreach (CEntityBooth booth in booths)
                {
                    items.Add(booth.ItemID != 0 ? new CUIGameItem((ushort)booth.ItemID) : null);
                    texts.Add(booth.ItemID != 0 ? _itemText(booth.ItemID, booth.ItemNum) + " $" + booth.TotalPrice : CLanguageManager.Get("loc_booth_empty"));
                }
            }
            else
            {
                LSTradeData tradeData = CSingleton<CTradeSystem>.Instance.SystemData as LSTradeData;
                if (tradeData != null)
                {
                    foreach (CEntityAdvert advert in tradeData.Adverts)
                    {
                        items.Add(new CUIGameItem((ushort)advert.ItemID));
                        texts.Add(advert.EntityName + ": " + _itemText(advert.ItemID, advert.ItemNum) + " $" + advert.TotalPrice);
                    }
                }
            }
            m_boothPanel.SetTitle(CLanguageManager.Get(m_boothFilter == MbUITradeFilter.EUITypeFilter.E_BOOTH_MARKET ? "loc_booth_market" : "loc_order_market"));
            m_boothPanel.SetSlots(items, texts);
        }

        void _refreshWarehousePanel()
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;
            m_warehouseItems.Clear();
            List<CUIGameItem> items = new List<CUIGameItem>();
            List<string> texts = new List<string>();
            bool wantProduct = m_warehouseFilter == MbUIWarehouseFilter.EWarehouseFilter.SECPRODUCT;
            foreach (KeyValuePair<ushort, CItemTmpl> pair in CItemTable.Instance.Tmpls)
            {
                int num = player.ItemBag.ItemNums.GetNum(pair.Key);
                if (num <= 0 || (CProductTable.Instance.GetTmpl(pair.Key) != null) != wantProduct)
                    continue;
                m_warehouseItems.Add(pair.Key);
                items.Add(new CUIGameItem(pair.Key));
                texts.Add(_itemText(pair.Key, (uint)num));
            }
            m_warehousePanel.SetTitle(CLanguageManager.Get(wantProduct ? "loc_warehouse_product" : "loc_warehouse_material"));
            m_warehousePanel.SetSlots(items, texts);
        }

        void _onBoothTabClick(GameObject tab)
        {
            MbUITradeFilter filter = tab.GetComponent<MbUITradeFilter>();
            if (filter == null)
                return;
            m_boothFilter = filter.m_StoreFilter;
            _refreshBoothPanel();
        }

        void _onWarehouseTabClick(GameObject tab)
        {
            MbUIWarehouseFilter filter = tab.GetComponent<MbUIWarehouseFilter>();
            if (filter == null)
                return;
            m_warehouseFilter = filter.FilterType;
            _refreshWarehousePanel();
        }

        // 空摊位: 打开仓库上架; 有货的摊位: 下架取回
        void _onBoothSlotClick(int index)
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (m_boothFilter != MbUITradeFilter.EUITypeFilter.E_BOOTH_MARKET || player == null || m_boothPlayerID != player.InstID)
                return;
            List<CEntityBooth> booths = _getBooths(player);
            if (index >= booths.Count)
                return;
            CEntityBooth booth = booths[index];
            if (booth.ItemID == 0)
            {
                C_ShowWarehousePanel(true);
                return;
            }

            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CEntityBooth upd = new CEntityBooth();
                upd.EntityID = booth.EntityID;
                upd.BoothIndex = booth.BoothIndex;
                CMsgGC2GWReqUpdEntityBooth req = new CMsgGC2GWReqUpdEntityBooth();
                req.Serialize(ref upd);
                MbTradeSystem.MInstance.SendMessage(req, new CMsgGW2GCResUpdEntityBooth());
                return;
            }
            CSingleton<CItemSystem>.Instance.AddItem((ushort)booth.ItemID, (int)booth.ItemNum);
            booth.ItemID = 0;
            booth.ItemNum = 0;
            booth.TotalPrice = 0;
            booth.CreateTime = string.Empty;
            _refreshBoothPanel();
        }

        // 交易模式下把整组道具放到第一个空摊位, 否则显示道具说明
        void _onWarehouseSlotClick(int index)
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null || index >= m_warehouseItems.Count)
                return;
            ushort itemID = m_warehouseItems[index];
            CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(itemID);
            if (!m_isTrade)
            {
                LSUITools.ShowDialog("loc_warehouse_item", "loc_item_desc", CItemSystem.S_GetItemName(itemID), itemTmpl != null ? itemTmpl.Description : string.Empty);
                return;
            }

            CEntityBooth booth = _getBooths(player).Find(b => b.ItemID == 0);
            if (booth == null)
            {
                LSUITools.ShowDialog("loc_booth_market", "loc_booth_full");
                return;
            }
            int num = player.ItemBag.ItemNums.GetNum(itemID);
            CEntityBooth add = new CEntityBooth();
            add.EntityID = player.InstID;
            add.BoothIndex = booth.BoothIndex;
            add.ItemID = itemID;
            add.ItemNum = (uint)num;
            add.TotalPrice = (uint)(num * (itemTmpl != null ? Math.Max(itemTmpl.SellingPrice, 0) : 0));
            add.CreateTime = CServerTime.Now().ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CMsgGC2GWReqAddEntityBooth req = new CMsgGC2GWReqAddEntityBooth();
                req.Serialize(ref add);
                MbTradeSystem.MInstance.SendMessage(req, new CMsgGW2GCResAddEntityBooth());
                return;
            }
            if (!CSingleton<CItemSystem>.Instance.SubItem(itemID, num))
                return;
            booth.ItemID = add.ItemID;
            booth.ItemNum = add.ItemNum;
            booth.TotalPrice = add.TotalPrice;
            booth.CreateTime = add.CreateTime;
            m_warehousePanel.Show(false);
            if (m_boothPanel != null && m_boothPanel.IsShown)
                _refreshBoothPanel();
        }

        string _itemText(uint itemID, uint num)
        {
            return string.Format("{0} x{1}", CItemSystem.S_GetItemName((ushort)itemID), num);
        }
    }
}

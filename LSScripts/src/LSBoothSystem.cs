/*
 * Booth script (MbTradeSystem). A player has BoothNum booth slots (PTBuf.CEntityBooth, kept in the
 * player's script data). The booth panel shows them (booth market tab) or the adverts of others
 * (order market tab); an empty booth is filled from the warehouse, a filled one is taken back.
 * The warehouse panel shows the item bag as raw materials or products. The deal monitor lists
 * what is on sale. Offline the work is done here on the item bag; online the
 * trade requests go to the server, and its replies change the same data through the same code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;
using TalriTia.Framework;
using PTBuf;

namespace LSScripts
{
    /// <summary>
    /// Holds the two panels and their tab choices across calls. Booth data itself lives in the main
    /// player's LSPlayerData, and both the offline paths and the server reply handlers change it
    /// through _putOnBooth, _takeBack and _setBooth.
    /// </summary>
    public class LSBoothSystem
    {
        public static readonly string MUI_Booth01 = "UI01/Trade01/MUI_Booth01";
        public static readonly string MUI_Warehouse01 = "UI01/Trade01/MUI_Warehouse01";

        /// <summary>
        /// Loaded on first show and loaded again when its Root is gone, with the click callbacks
        /// wired each time.
        /// </summary>
        private LSSlotPanel m_boothPanel;
        private LSSlotPanel m_warehousePanel;
        /// <summary>
        /// E_BOOTH_MARKET lists the main player's booths; any other value lists adverts from
        /// LSTradeData.
        /// </summary>
        private MbUITradeFilter.EUITypeFilter m_boothFilter = MbUITradeFilter.EUITypeFilter.E_BOOTH_MARKET;
        /// <summary>
        /// SECPRODUCT lists items that have a product template; any other value lists the items
        /// that have none.
        /// </summary>
        private MbUIWarehouseFilter.EWarehouseFilter m_warehouseFilter = MbUIWarehouseFilter.EWarehouseFilter.RAWMATERIAL;
        /// <summary>
        /// Booths are listed and clickable only when this equals the main player's InstID; other
        /// ids show an empty booth market.
        /// </summary>
        private ulong m_boothPlayerID;
        /// <summary>
        /// True makes a warehouse click put the item on a booth; false shows its description.
        /// </summary>
        private bool m_isTrade;
        /// <summary>
        /// Item ids in slot order, rebuilt on every warehouse refresh, so a clicked slot index maps
        /// back to its id.
        /// </summary>
        private List<ushort> m_warehouseItems = new List<ushort>();
        /// <summary>
        /// Time.time before which C_OnUpdate skips; starting at 0 lets the first call refresh.
        /// </summary>
        private float m_nextRefreshTime = 0.0f;
        private bool m_isHandlerAdded = false;

        public void C_OnLoadHomeData()
        {
            // Created here so the advert tab and the advert reply have an LSTradeData to read and
            // fill.
            if (CSingleton<CTradeSystem>.Instance.SystemData == null)
                CSingleton<CTradeSystem>.Instance.SystemData = new LSTradeData();

            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;
            // Online, booths come from the server reply, which _onResBoothList applies booth by
            // booth; the handlers are registered before the request is sent.
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                _addMsgHandlers();
                CEntityBoothList boothList = new CEntityBoothList();
                CMsgGC2GWReqGetEntityBoothList req = new CMsgGC2GWReqGetEntityBoothList();
                req.Serialize(ref boothList);
                MbTradeSystem.MInstance.SendMessage(req, new CMsgGW2GCResGetEntityBoothList());
                return;
            }
            // Offline, the result is dropped; the call only pads the saved booth list up to
            // BoothNum.
            _getBooths(player);
        }

        public void C_ShowBoothPanel(ulong playerID)
        {
            m_boothPlayerID = playerID;
            // Root is null once the panel object is destroyed; if loading fails, the method
            // returns and nothing is shown.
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
            // The reply to this request replaces the adverts, but the dialog does not wait for it:
            // it is built right away from the main player's local booths.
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
                    // Only filled booths are listed; e.g. an item count of 3 and a TotalPrice of
                    // 30 give the item name with x3 and the price 30.
                    if (booth.ItemID != 0)
                        lines.Add(CLanguageManager.Get("loc_deal_onsale", _itemText(booth.ItemID, booth.ItemNum), booth.TotalPrice.ToString()));
                }
            }
            if (lines.Count == 0)
                lines.Add(CLanguageManager.Get("loc_deal_none"));
            LSUITools.ShowDialog("loc_deal_monitor", "loc_deal_list", string.Join("\n", lines.ToArray()));
        }

        public void C_OnUpdate()
        {
            if (Time.time < m_nextRefreshTime)
                return;
            // Throttles refreshes to one per second: a call at 10.2 s refreshes, and the next
            // refresh happens at 11.2 s or later.
            m_nextRefreshTime = Time.time + 1.0f;
            // 打开的界面跟随数据 (如道具数量的变化)
            _refreshPanels();
        }

        void _refreshPanels()
        {
            if (m_boothPanel != null && m_boothPanel.IsShown)
                _refreshBoothPanel();
            if (m_warehousePanel != null && m_warehousePanel.IsShown)
                _refreshWarehousePanel();
        }

        /// <summary>
        /// Returns the live saved list, so changes made by callers persist. Missing slots are
        /// appended as empty booths whose BoothIndex is their position: with 2 saved and BoothNum
        /// 4, indices 2 and 3 are added. Booths beyond BoothNum are kept; with no player data, a
        /// new empty list comes back that nothing saves.
        /// </summary>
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
                    // Empty booths still take a slot with a null item, so the slot index stays
                    // equal to the booth's list position that _onBoothSlotClick uses.
                    items.Add(booth.ItemID != 0 ? new CUIGameItem((ushort)booth.ItemID) : null);
                    texts.Add(booth.ItemID != 0 ? _itemText(booth.ItemID, booth.ItemNum) + " $" + booth.TotalPrice : CLanguageManager.Get("loc_booth_empty"));
                }
            }
            else
            {
                // Null when SystemData holds another type, which leaves the order market empty.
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
            // Slot order follows the enumeration order of the item table, not the bag.
            foreach (KeyValuePair<ushort, CItemTmpl> pair in CItemTable.Instance.Tmpls)
            {
                int num = player.ItemBag.ItemNums.GetNum(pair.Key);
                // Skips items with no stock and items that belong to the other tab: on the
                // material tab, an item with a product template gives true != false and is
                // skipped.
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
            // A tab without the filter component is ignored, and the current list stays.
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
            // Clicks act only on the main player's own booths on the booth market tab.
            if (m_boothFilter != MbUITradeFilter.EUITypeFilter.E_BOOTH_MARKET || player == null || m_boothPlayerID != player.InstID)
                return;
            List<CEntityBooth> booths = _getBooths(player);
            if (index >= booths.Count)
                return;
            CEntityBooth booth = booths[index];
            // The warehouse then fills the first empty booth in list order, which need not be the
            // booth that was clicked.
            if (booth.ItemID == 0)
            {
                C_ShowWarehousePanel(true);
                return;
            }

            // The replacement keeps only owner and index; every other field is at its default,
            // which marks the booth as empty.
            CEntityBooth upd = _emptyBooth(booth);
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CMsgGC2GWReqUpdEntityBooth req = new CMsgGC2GWReqUpdEntityBooth();
                req.Serialize(ref upd);
                // The server's reply runs _takeBack through the UPDENTITYBOOTH handler; nothing
                // changes locally until then.
                MbTradeSystem.MInstance.SendMessage(req, new CMsgGW2GCResUpdEntityBooth());
                return;
            }
            _takeBack(upd);
        }

        // 下架: 摊位上的道具回到背包, 摊位换成空的 upd
        void _takeBack(CEntityBooth upd)
        {
            // A null upd, as from a failed reply, finds no booth and changes nothing.
            CEntityBooth booth = _findBooth(upd);
            if (booth == null)
                return;
            // Item and count come from the local booth, since upd is already empty.
            CSingleton<CItemSystem>.Instance.AddItem((ushort)booth.ItemID, (int)booth.ItemNum);
            _setBooth(upd);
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
            // The whole stack goes up: the count is the full bag count of this item.
            int num = player.ItemBag.ItemNums.GetNum(itemID);
            CEntityBooth add = new CEntityBooth();
            add.EntityID = player.InstID;
            add.BoothIndex = booth.BoothIndex;
            add.ItemID = itemID;
            add.ItemNum = (uint)num;
            // Price is count times selling price, with a negative price raised to 0 and a missing
            // template giving 0; e.g. 4 items at 25 give 100.
            add.TotalPrice = (uint)(num * (itemTmpl != null ? Math.Max(itemTmpl.SellingPrice, 0) : 0));
            // Invariant culture keeps the digits and separators of this text the same whatever the
            // device locale.
            add.CreateTime = CServerTime.Now().ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CMsgGC2GWReqAddEntityBooth req = new CMsgGC2GWReqAddEntityBooth();
                req.Serialize(ref add);
                // Online, the server's reply reaches _putOnBooth through the ADDENTITYBOOTH
                // handler, carrying the booth the server returns.
                MbTradeSystem.MInstance.SendMessage(req, new CMsgGW2GCResAddEntityBooth());
                return;
            }
            _putOnBooth(add);
        }

        // 上架: 道具从背包放到摊位
        void _putOnBooth(CEntityBooth add)
        {
            // If SubItem fails, the booth does not change and the warehouse stays open.
            if (add == null || !CSingleton<CItemSystem>.Instance.SubItem((ushort)add.ItemID, (int)add.ItemNum))
                return;
            if (m_warehousePanel != null)
                m_warehousePanel.Show(false);
            _setBooth(add);
        }

        // 同一摊位位置的空摊位
        static CEntityBooth _emptyBooth(CEntityBooth booth)
        {
            CEntityBooth empty = new CEntityBooth();
            empty.EntityID = booth.EntityID;
            empty.BoothIndex = booth.BoothIndex;
            return empty;
        }

        CEntityBooth _findBooth(CEntityBooth booth)
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (booth == null || player == null)
                return null;
            // Matches on BoothIndex alone; EntityID is not compared.
            return _getBooths(player).Find(b => b.BoothIndex == booth.BoothIndex);
        }

        // 主角的摊位换成 booth, 刷新打开的界面
        void _setBooth(CEntityBooth booth)
        {
            CEntityBooth old = _findBooth(booth);
            if (old == null)
                return;
            List<CEntityBooth> booths = LSPlayerData.S_GetMainPlayerData().Booths;
            // Replaces in place, so the booth keeps its list position; a booth whose index is not
            // in the list was already dropped at the null check above.
            booths[booths.IndexOf(old)] = booth;
            _refreshPanels();
        }

        void _addMsgHandlers()
        {
            if (m_isHandlerAdded)
                return;
            m_isHandlerAdded = true;
            // Reply handlers reuse the offline paths, so online and offline apply the same change
            // to bag and booths.
            _addMsgHandler(GameServer.S2CMSGTRADE.S2CMSGTRADE_ADDENTITYBOOTH, (label, msg) => _putOnBooth(_resBooth(msg)));
            _addMsgHandler(GameServer.S2CMSGTRADE.S2CMSGTRADE_UPDENTITYBOOTH, (label, msg) => _takeBack(_resBooth(msg)));
            _addMsgHandler(GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYBOOTHLIST, _onResBoothList);
            _addMsgHandler(GameServer.S2CMSGTRADE.S2CMSGTRADE_GETENTITYADVERTLIST, _onResAdvertList);
        }

        void _addMsgHandler(GameServer.S2CMSGTRADE subID, Action<CMessageLabel, CMessage> func)
        {
            // Each handler is keyed by gate, trade message id and sub id.
            MbTradeSystem.MInstance.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGTRADE_C, (ushort)subID, func);
        }

        bool _isFailed(CMessage msg, int result)
        {
            // Any nonzero result counts as a failure and is logged with its text from
            // CBoothSystemErr.
            if (result != 0)
                CDebugOut.LogError(string.Format("<LSBoothSystem> {0} : {1}", msg.GetType().Name, CBoothSystemErr.Err2Str(result)));
            return result != 0;
        }

        // 回复中的摊位, 失败时为 null
        CEntityBooth _resBooth(CMessage msg)
        {
            // The cast expects a CBufMessage<CEntityBooth>; on failure the booth stays null.
            CBufMessage<CEntityBooth> res = (CBufMessage<CEntityBooth>)msg;
            CEntityBooth booth = null;
            if (!_isFailed(msg, res.Result))
                res.Deserialize(ref booth);
            return booth;
        }

        void _onResBoothList(CMessageLabel label, CMessage msg)
        {
            CMsgGW2GCResGetEntityBoothList res = (CMsgGW2GCResGetEntityBoothList)msg;
            CEntityBoothList list = null;
            if (_isFailed(msg, res.Result))
                return;
            res.Deserialize(ref list);
            // Each booth replaces the local one with the same index and refreshes the open panels;
            // booths whose index is not held locally are dropped.
            foreach (CEntityBooth booth in list.Objects)
                _setBooth(booth);
        }

        // 订单市场的广告, 换掉旧的
        void _onResAdvertList(CMessageLabel label, CMessage msg)
        {
            CMsgCT2GCResGetEntityAdvertList res = (CMsgCT2GCResGetEntityAdvertList)msg;
            CEntityAdvertList list = null;
            LSTradeData tradeData = CSingleton<CTradeSystem>.Instance.SystemData as LSTradeData;
            if (_isFailed(msg, res.Result) || tradeData == null)
                return;
            res.Deserialize(ref list);
            // The whole advert list is replaced, not merged.
            tradeData.Adverts = list.Objects;
            _refreshPanels();
        }

        string _itemText(uint itemID, uint num)
        {
            // E.g. a count of 3 gives the item's name followed by x3.
            return string.Format("{0} x{1}", CItemSystem.S_GetItemName((ushort)itemID), num);
        }
    }
}

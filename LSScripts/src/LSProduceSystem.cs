/*
 * Produce script (MbProduceSystem). A device (MbDevice, ID = template << 8 | index) makes the
 * products its CDeviceTmpl.ProductList names out of the materials of each CProductTmpl
 * (ItemID1..4 / ItemNum1..4); a product is the item of the same index and takes the item's
 * CostTime seconds. A device is unlocked by the player levels whose CPlayerlevelTmpl.Device lists
 * it. Device states (PTBuf.CDeviceInfo) sit in the player's script data. Offline the work is done
 * here on the item bag; online the CMsgDevice requests go to the server, and its replies change the
 * same states through the same code.
 * C_ShowUI shows the device in the choice box: harvest the finished products, or make one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
    /// Keeps the device choice box state and the online request queues across calls; the device
    /// states themselves live in LSPlayerData.Devices.
    /// </summary>
    public class LSProduceSystem
    {
        /// <summary>
        /// StartTime and UnlockTime strings are written and parsed only in this format with the
        /// invariant culture; _endTime treats a string in any other form as a start of now.
        /// </summary>
        private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        // 设备模板 -> 可生产的产品
        private Dictionary<ushort, List<CProductTmpl>> m_dicDeviceProducts = new Dictionary<ushort, List<CProductTmpl>>();
        // 选择框中当前设备和各选项对应的产品 (null 为收获)
        private ushort m_curDeviceID;
        /// <summary>
        /// Index i holds the product of choice i in the box, with a null entry at index 0 for
        /// harvest when the device has outputs.
        /// </summary>
        private List<CProductTmpl> m_curChoices = new List<CProductTmpl>();
        /// <summary>
        /// Game time before which C_Update skips its completion check.
        /// </summary>
        private float m_nextCheckTime = 0.0f;
        private bool m_isHandlerAdded = false;
        // 在线时已发出, 等待回复的生产/收获请求 (按发送顺序)
        private Queue<CMsgGC2GWReqMakProductInfo> m_makReqs = new Queue<CMsgGC2GWReqMakProductInfo>();
        /// <summary>
        /// A reply carries no request data here, so each reply takes the oldest outstanding request
        /// of its kind; this matches only while the server answers in send order.
        /// </summary>
        private Queue<CMsgGC2GWReqHarProductInfo> m_harReqs = new Queue<CMsgGC2GWReqHarProductInfo>();

        /// <summary>
        /// Builds the template-to-products map from the semicolon list in each
        /// CDeviceTmpl.ProductList: "3; 7;x" gives products 3 and 7, the "x" fails to parse and is
        /// skipped, and IDs with no CProductTmpl are dropped.
        /// </summary>
        public void C_OnTableLoadComplete()
        {
            m_dicDeviceProducts.Clear();
            foreach (KeyValuePair<ushort, CDeviceTmpl> pair in CDeviceTable.Instance.Tmpls)
            {
                List<CProductTmpl> products = new List<CProductTmpl>();
                if (!string.IsNullOrEmpty(pair.Value.ProductList))
                {
                    foreach (string strID in pair.Value.ProductList.Split(';'))
                    {
                        ushort productID;
                        if (!ushort.TryParse(strID.Trim(), out productID))
                            continue;
                        CProductTmpl product = CProductTable.Instance.GetTmpl(productID);
                        if (product != null)
                            products.Add(product);
                    }
                }
                // Every device template gets an entry, even an empty one, so C_ShowUI finds a list
                // for any known template.
                m_dicDeviceProducts[pair.Key] = products;
            }
        }

        /// <summary>
        /// 家园数据: 离线时按场景中的设备建立状态, 在线时向服务器要设备列表
        /// </summary>
        public void C_OnLoadHomeData()
        {
            // The map is built here if the table-load call has not filled it yet.
            if (m_dicDeviceProducts.Count == 0)
                C_OnTableLoadComplete();

            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                // Online, no local states are made: the device list reply is handled by
                // _onResDeviceInfoList, which replaces each state by ID.
                _addMsgHandlers();
                MbProduceSystem.MInstance.SendMessage(new CMsgGC2GWReqGetDeviceInfoList(), new CMsgGW2GCResGetDeviceInfoList());
                return;
            }

            LSPlayerData data = LSPlayerData.S_GetMainPlayerData();
            if (data == null)
                return;
            foreach (MbDevice device in UnityEngine.Object.FindObjectsOfType<MbDevice>())
            {
                // Scene devices are keyed with index 1, so all devices of one template in the
                // scene share one state.
                ushort deviceID = MbDevice.S_GetDeviceID(device.DeviceTemplateID, 1);
                CDeviceInfo info;
                if (!data.Devices.TryGetValue(deviceID, out info))
                {
                    info = new CDeviceInfo();
                    info.DeviceID = deviceID;
                    data.Devices.Add(deviceID, info);
                }
                // An unlock time is stamped only once, when the player's level first unlocks the
                // template; a recorded time is never overwritten here.
                if (string.IsNullOrEmpty(info.UnlockTime) && _isUnlockedByLevel(device.DeviceTemplateID))
                    info.UnlockTime = CServerTime.Now().ToString(TIME_FORMAT, CultureInfo.InvariantCulture);
                _refreshDevice(info);
            }
        }

        public bool C_IsDeviceUnlocked(UInt16 deviceID)
        {
            LSPlayerData data = LSPlayerData.S_GetMainPlayerData();
            CDeviceInfo info;
            // A recorded unlock time counts first; online nothing else unlocks a device, offline
            // the player levels decide.
            if (data != null && data.Devices.TryGetValue(deviceID, out info) && !string.IsNullOrEmpty(info.UnlockTime))
                return true;
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
                return false;
            // The template is the high byte of the ID, e.g. device ID 0x0301 gives template 3.
            return _isUnlockedByLevel((ushort)(deviceID >> 8));
        }

        public void C_ShowUI(UInt16 deviceID)
        {
            ushort tmplID = (ushort)(deviceID >> 8);
            CDeviceTmpl deviceTmpl = CDeviceTable.Instance.GetTmpl(tmplID);
            LSPlayerData data = LSPlayerData.S_GetMainPlayerData();
            if (deviceTmpl == null || data == null)
            {
                CDebugOut.LogError("<LSProduceSystem> unknown device " + deviceID);
                return;
            }
            if (!C_IsDeviceUnlocked(deviceID))
            {
                LSUITools.ShowDialog("loc_device_produce", "loc_device_locked", deviceTmpl.Name);
                return;
            }

            // _getDeviceInfo adds an empty state when none exists, so opening a device without a
            // state creates one.
            CDeviceInfo info = _getDeviceInfo(data, deviceID);
            m_curDeviceID = deviceID;
            m_curChoices.Clear();
            List<string> choiceText = new List<string>();
            // The harvest choice comes first and shows how many outputs are waiting.
            if (info.OutputList.Count > 0)
            {
                m_curChoices.Add(null);
                choiceText.Add(CLanguageManager.Get("loc_device_harvest", info.OutputList.Count.ToString()));
            }
            List<CProductTmpl> products;
            if (m_dicDeviceProducts.Count == 0)
                C_OnTableLoadComplete();
            if (m_dicDeviceProducts.TryGetValue(tmplID, out products))
            {
                byte level = CPlayerManager.Instance.MainPlayer.Attribute.Level;
                foreach (CProductTmpl product in products)
                {
                    // The choice limit counts the harvest entry too; products above the player's
                    // level are skipped and take no slot.
                    if (choiceText.Count >= MbUIMultiChoice.MAX_CHOICE_COUNT)
                        break;
                    if (product.Lv > level)
                        continue;
                    m_curChoices.Add(product);
                    choiceText.Add(product.Name + " " + _materialText(product));
                }
            }

            string text = deviceTmpl.Name;
            if (info.ProductList.Count > 0)
            {
                // Remaining time is rounded up and clamped at zero: 2.3 s left shows 3, a finished
                // product shows 0.
                int seconds = Mathf.CeilToInt((float)(_endTime(info) - CServerTime.Now()).TotalSeconds);
                text += " " + CLanguageManager.Get("loc_device_producing", _productName((ushort)info.ProductList[0]), Math.Max(seconds, 0).ToString());
            }
            CSingleton<CUISingleton>.Instance.OpenMultiChoice(text, choiceText.ToArray(), _onChoose);
        }

        public void C_Update()
        {
            // The completion check runs at most once per second of game time.
            if (Time.time < m_nextCheckTime)
                return;
            m_nextCheckTime = Time.time + 1.0f;

            LSPlayerData data = LSPlayerData.S_GetMainPlayerData();
            if (data == null)
                return;
            // 生产完成: 放入产出列表, 等待收获
            foreach (CDeviceInfo info in data.Devices.Values)
            {
                // One product finishes per device per check, only once its end time has passed; it
                // moves from the product list to the output list.
                if (info.ProductList.Count == 0 || _endTime(info) > CServerTime.Now())
                    continue;
                info.OutputList.Add(info.ProductList[0]);
                // The count fields are kept equal to the list lengths after each change.
                info.OutputNum = (uint)info.OutputList.Count;
                info.ProductList.RemoveAt(0);
                info.ProductNum = (uint)info.ProductList.Count;
                // Start and duration are cleared so the device no longer counts as running for the
                // product that has moved out.
                info.StartTime = string.Empty;
                info.TotalTime = 0;
                _refreshDevice(info);
            }
        }

        public void C_OnDestroy()
        {
            m_curChoices.Clear();
            m_dicDeviceProducts.Clear();
        }

        void _onChoose(GameObject target, MbUIMultiChoice.EOperate eOperate, UnityEngine.Object param)
        {
            // The box is closed first, so a cancel or an invalid index also closes it.
            CSingleton<CUISingleton>.Instance.CloseMultiChoice();
            MbUIMultiChoice.CCBParam cbParam = param as MbUIMultiChoice.CCBParam;
            // Only a real choice whose index lies inside m_curChoices goes on; anything else does
            // nothing.
            if (eOperate != MbUIMultiChoice.EOperate.EO_CHOOSE || cbParam == null || cbParam.Index < 0 || cbParam.Index >= m_curChoices.Count)
                return;

            CProductTmpl product = m_curChoices[cbParam.Index];
            // A null entry is the harvest choice; any other entry makes that product.
            CDeviceEnum.EErrorCode err = product == null ? _harvest(m_curDeviceID) : _make(m_curDeviceID, product);
            // Only these two codes show a dialog; EEC_OK and any other code show nothing.
            if (err == CDeviceEnum.EErrorCode.EEC_MANU_SLOT_FULL)
                LSUITools.ShowDialog("loc_device_produce", "loc_device_slot_full");
            else if (err == CDeviceEnum.EErrorCode.EEC_MANU_ITEM_NOT_MATCH)
                LSUITools.ShowDialog("loc_device_produce", "loc_device_item_not_match");
        }

        CDeviceEnum.EErrorCode _make(ushort deviceID, CProductTmpl product)
        {
            // Online there is no local check and EEC_OK is returned; the request is queued only if
            // sent, and materials are deducted when the reply succeeds.
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CMsgGC2GWReqMakProductInfo req = new CMsgGC2GWReqMakProductInfo();
                req.DeviceID = deviceID;
                req.ProductID = product.Index;
                if (MbProduceSystem.MInstance.SendMessage(req, new CMsgGW2GCResMakProductInfo()))
                    m_makReqs.Enqueue(req);
                return CDeviceEnum.EErrorCode.EEC_OK;
            }

            CDeviceInfo info = _getDeviceInfo(LSPlayerData.S_GetMainPlayerData(), deviceID);
            // Offline a device makes one product at a time.
            if (info.ProductList.Count > 0)
                return CDeviceEnum.EErrorCode.EEC_MANU_SLOT_FULL;
            uint[,] materials = _materials(product);
            CItemBag bag = CPlayerManager.Instance.MainPlayer.ItemBag;
            // Every material row with a nonzero item ID must be covered: a row of item 5 needing 3
            // when the bag holds 2 gives EEC_MANU_ITEM_NOT_MATCH and nothing is deducted.
            for (int i = 0; i < materials.GetLength(0); ++i)
            {
                if (materials[i, 0] != 0 && bag.ItemNums.GetNum((ushort)materials[i, 0]) < materials[i, 1])
                    return CDeviceEnum.EErrorCode.EEC_MANU_ITEM_NOT_MATCH;
            }
            _startMaking(info, product);
            return CDeviceEnum.EErrorCode.EEC_OK;
        }

        // 扣除材料, 开始生产 (在线时在服务器同意后)
        void _startMaking(CDeviceInfo info, CProductTmpl product)
        {
            uint[,] materials = _materials(product);
            for (int i = 0; i < materials.GetLength(0); ++i)
            {
                // Rows with a zero ID or a zero count deduct nothing.
                if (materials[i, 0] != 0 && materials[i, 1] > 0)
                    CSingleton<CItemSystem>.Instance.SubItem((ushort)materials[i, 0], (int)materials[i, 1]);
            }

            CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(product.Index);
            info.ProductList.Add(product.Index);
            info.ProductNum = (uint)info.ProductList.Count;
            info.StartTime = CServerTime.Now().ToString(TIME_FORMAT, CultureInfo.InvariantCulture);
            // Duration is the CostTime of the item with the product's index, negative values
            // become 0, and a missing item gives 0, so such a product finishes at the next
            // one-second check.
            info.TotalTime = itemTmpl != null ? (uint)Math.Max(itemTmpl.CostTime, 0) : 0;
            _refreshDevice(info);
            CDebugOut.Log(string.Format("<LSProduceSystem> device {0} makes {1} in {2}s", info.DeviceID, product.Index, info.TotalTime));
        }

        CDeviceEnum.EErrorCode _harvest(ushort deviceID)
        {
            if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CMsgGC2GWReqHarProductInfo req = new CMsgGC2GWReqHarProductInfo();
                req.DeviceID = deviceID;
                if (MbProduceSystem.MInstance.SendMessage(req, new CMsgGW2GCResHarProductInfo()))
                    m_harReqs.Enqueue(req);
                return CDeviceEnum.EErrorCode.EEC_OK;
            }

            _collect(_getDeviceInfo(LSPlayerData.S_GetMainPlayerData(), deviceID));
            return CDeviceEnum.EErrorCode.EEC_OK;
        }

        // 产出放入背包 (在线时在服务器同意后)
        void _collect(CDeviceInfo info)
        {
            // Each output adds one of its item; outputs of the same product are listed once per
            // unit.
            foreach (uint productID in info.OutputList)
                CSingleton<CItemSystem>.Instance.AddItem((ushort)productID, 1);
            info.OutputList.Clear();
            info.OutputNum = 0;
            _refreshDevice(info);
        }

        void _addMsgHandlers()
        {
            // Handlers are registered once per object, on the first online home-data load.
            if (m_isHandlerAdded)
                return;
            m_isHandlerAdded = true;
            _addMsgHandler(GameServer.S2CMSGDEVICE.S2CMSGDEVICE_GETINFOLIST, _onResDeviceInfoList);
            _addMsgHandler(GameServer.S2CMSGDEVICE.S2CMSGDEVICE_MAKPRODUCT, _onResMakProduct);
            _addMsgHandler(GameServer.S2CMSGDEVICE.S2CMSGDEVICE_HARPRODUCT, _onResHarProduct);
        }

        void _addMsgHandler(GameServer.S2CMSGDEVICE subID, Action<CMessageLabel, CMessage> func)
        {
            // All device replies share the MSGDEVICE_C main ID and differ by sub ID.
            MbProduceSystem.MInstance.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGDEVICE_C, (ushort)subID, func);
        }

        bool _isFailed(CMessage msg, int result)
        {
            // A nonzero result is logged with its error text; the return tells the caller to stop.
            if (result != 0)
                CDebugOut.LogError(string.Format("<LSProduceSystem> {0} : {1}", msg.GetType().Name, CDeviceSystemErr.Err2Str(result)));
            return result != 0;
        }

        void _onResDeviceInfoList(CMessageLabel label, CMessage msg)
        {
            CMsgGW2GCResGetDeviceInfoList res = (CMsgGW2GCResGetDeviceInfoList)msg;
            CDeviceInfoList list = null;
            if (_isFailed(msg, res.Result))
                return;
            // The list is read only after the result check passes.
            res.Deserialize(ref list);
            foreach (CDeviceInfo info in list.Objects)
                _setDeviceInfo(info);
        }

        void _setDeviceInfo(CDeviceInfo info)
        {
            LSPlayerData data = LSPlayerData.S_GetMainPlayerData();
            if (data == null)
                return;
            // The received state replaces any local one with the same ID and is then shown on the
            // scene devices.
            data.Devices[(ushort)info.DeviceID] = info;
            _refreshDevice(info);
        }

        void _onResMakProduct(CMessageLabel label, CMessage msg)
        {
            // The oldest request is dequeued even when the reply reports failure, so later replies
            // stay matched to their own requests.
            CMsgGC2GWReqMakProductInfo req = m_makReqs.Count > 0 ? m_makReqs.Dequeue() : null;
            CProductTmpl product = req == null ? null : CProductTable.Instance.GetTmpl(req.ProductID);
            // On success the product is started locally, which deducts its materials and starts
            // its timer here as in the offline path.
            if (!_isFailed(msg, ((CMsgGW2GCResMakProductInfo)msg).Result) && product != null)
                _startMaking(_getDeviceInfo(LSPlayerData.S_GetMainPlayerData(), req.DeviceID), product);
        }

        void _onResHarProduct(CMessageLabel label, CMessage msg)
        {
            CMsgGC2GWReqHarProductInfo req = m_harReqs.Count > 0 ? m_harReqs.Dequeue() : null;
            // A successful harvest reply moves the matching device's outputs into the bag through
            // the same _collect as offline.
            if (!_isFailed(msg, ((CMsgGW2GCResHarProductInfo)msg).Result) && req != null)
                _collect(_getDeviceInfo(LSPlayerData.S_GetMainPlayerData(), req.DeviceID));
        }

        // 设备外观: 生产中亮灯并显示倒计时, 有产出时闪灯
        void _refreshDevice(CDeviceInfo info)
        {
            // Every scene device whose index-1 ID matches gets the state: light on while
            // producing, countdown to the first product's end, and flashing while outputs wait.
            foreach (MbDevice device in UnityEngine.Object.FindObjectsOfType<MbDevice>())
            {
                if (MbDevice.S_GetDeviceID(device.DeviceTemplateID, 1) != info.DeviceID)
                    continue;
                device.EnableLight(info.ProductList.Count > 0);
                if (info.ProductList.Count > 0)
                    device.SetCoolTimeEndTime(_endTime(info));
                if (info.OutputList.Count > 0)
                    device.FlashLight(true);
            }
        }

        CDeviceInfo _getDeviceInfo(LSPlayerData data, ushort deviceID)
        {
            CDeviceInfo info;
            // Missing states are created empty and added to the player data, so the caller always
            // gets a state.
            if (!data.Devices.TryGetValue(deviceID, out info))
            {
                info = new CDeviceInfo();
                info.DeviceID = deviceID;
                data.Devices.Add(deviceID, info);
            }
            return info;
        }

        bool _isUnlockedByLevel(ushort deviceTmplID)
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return false;
            // Levels 1 through the current level are checked, and each level's Device field is
            // compared as text: "4;12" unlocks templates 4 and 12.
            for (byte level = 1; level <= player.Attribute.Level; ++level)
            {
                CPlayerlevelTmpl tmpl = CPlayerlevelTable.Instance.GetTmpl(level);
                if (tmpl == null || string.IsNullOrEmpty(tmpl.Device))
                    continue;
                foreach (string strID in tmpl.Device.Split(';'))
                {
                    if (strID.Trim() == deviceTmplID.ToString())
                        return true;
                }
            }
            return false;
        }

        DateTime _endTime(CDeviceInfo info)
        {
            DateTime start;
            // An empty or unparseable StartTime is treated as now, so the end becomes now plus
            // TotalTime.
            if (!DateTime.TryParseExact(info.StartTime, TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                start = CServerTime.Now();
            return start.AddSeconds(info.TotalTime);
        }

        uint[,] _materials(CProductTmpl product)
        {
            // Four rows of (item ID, count) from the product's material fields; a zero ID marks an
            // unused row.
            return new uint[,] {
                { (uint)product.ItemID1, (uint)product.ItemNum1 }, { (uint)product.ItemID2, (uint)product.ItemNum2 },
                { (uint)product.ItemID3, (uint)product.ItemNum3 }, { (uint)product.ItemID4, (uint)product.ItemNum4 } };
        }

        string _materialText(CProductTmpl product)
        {
            uint[,] materials = _materials(product);
            string text = string.Empty;
            for (int i = 0; i < materials.GetLength(0); ++i)
            {
                if (materials[i, 0] != 0)
                    text += string.Format("{0}{1}x{2}", text.Length > 0 ? "," : "(", CItemSystem.S_GetItemName((ushort)materials[i, 0]), materials[i, 1]);
            }
            // With no materials the text stays empty and no brackets are added.
            return text.Length > 0 ? text + ")" : text;
        }

        string _productName(ushort productID)
        {
            CProductTmpl product = CProductTable.Instance.GetTmpl(productID);
            // An unknown product ID is shown as its number.
            return product != null ? product.Name : productID.ToString();
        }
    }
}

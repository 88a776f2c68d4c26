using System;
using BrivaNex.Network;
using GameLogic;
using PTBuf;
using TalriTia.Framework;
using TalriTia.Utility;
using UnityEngine;
using Xunit;
using Host.Scenes;
using static Tests.Lobby.LobbySession;

namespace Tests.GameLogic
{
    // The game's CMsg* messages over the framework: received through the gateway client into
    // MbEntitySystem's and the produce and booth scripts' handlers, and refused when there is no connection.
    [Collection("Engine")]
    public class MessageTests
    {
        static MbEntitySystem StartEntitySystem()
        {
            EngineHost.Reset();
            MbEntitySystem es = new GameObject("MbEntitySystem").AddComponent<MbEntitySystem>();
            EngineHost.Step(1f / 30f);
            return es;
        }

        [Fact]
        public void ReceivedSystemTimeReachesEntitySystemHandler()
        {
            StartEntitySystem();
            CStream s = new CStream();
            s.Write((ushort)env_process_entity_id.TMID_CS_ENTITY);
            new CMessageLabel((byte)env_circle_id.TCID_UDNG, (byte)env_process_entity_id.TMID_CS_ENTITY,
                (ushort)E_FT_Gateway_ENTITY_SERVER.LC2LF_RES_GET_SYSTEM_TIME).Serialize(s);
            s.Write("2030-05-06 07:08:09");
            byte[] frame = s.ToArray();
            try
            {
                Assert.True(CSingleton<CGatewayServerClt>.Instance.TcpClient.CbParsMsg(frame, frame.Length));
                Assert.NotEqual(2030, CServerTime.Now().Year);     // handled on the main thread
                EngineHost.Step(1f / 30f);
                Assert.InRange(CServerTime.Now(), new DateTime(2030, 5, 6, 7, 8, 9), new DateTime(2030, 5, 6, 7, 8, 12));
            }
            finally { CServerTime.SetSystemTime(DateTime.Now); }
        }

        // A reply as the gateway delivers it to the system whose echo it carries.
        static void Deliver(CMonoBehaviour system, CMessage res)
        {
            CStream s = new CStream();
            s.Write(system.ECHO);
            res.Serialize(s);
            byte[] frame = s.ToArray();
            Assert.True(CSingleton<CGatewayServerClt>.Instance.TcpClient.CbParsMsg(frame, frame.Length));
            Run("wait 0.5");
        }

        // Online in the home (every request stops at the expiry check): the server's device list unlocks
        // devices and its finished product becomes collectable; a make whose send failed waits for no reply.
        [Fact]
        public void DeviceRepliesReachProduceScript()
        {
            try
            {
                StartIn(Home02.Name, 1, 2, 3, 7);
                CGlobalConfig.Instance.IsNetworking = true;
                MbProduceSystem.MInstance.OnLoadHomeData();
                ushort other = MbDevice.S_GetDeviceID(99, 1);
                Assert.False(MbProduceSystem.MInstance.IsDeviceUnlocked(other));
                CDeviceInfoList list = new CDeviceInfoList();
                CDeviceInfo bakery = new CDeviceInfo { DeviceID = MbDevice.S_GetDeviceID(1, 1), UnlockTime = "2014-02-16 12:38:59", StartTime = "2014-02-16 12:38:59", TotalTime = 20 };
                bakery.ProductList.Add(6001);
                list.Objects.Add(bakery);
                list.Objects.Add(new CDeviceInfo { DeviceID = other, UnlockTime = "2014-02-16 12:38:59" });
                CMsgGW2GCResGetDeviceInfoList res = new CMsgGW2GCResGetDeviceInfoList();
                res.Serialize(ref list);
                Deliver(MbProduceSystem.MInstance, res);
                Assert.True(MbProduceSystem.MInstance.IsDeviceUnlocked(other));
                Run("wait 1", "click Device01/Model", "wait 0.5");
                Assert.Equal("[u]Collect 1 finished product(s)", Screen("GridChoice/LabelChoice1"));

                Run("click GridChoice/LabelChoice2", "wait 0.5");      // Bread: the request is not sent
                Deliver(MbProduceSystem.MInstance, new CMsgGW2GCResMakProductInfo());
                Run("click Device01/Model", "wait 0.5");
                Assert.Equal("Bakery", Screen("MUI_MultiChoice(Clone)/LabelText"));
                bakery.ProductList.Clear();     // the server's idle bakery leaves it free for the other tests
                res = new CMsgGW2GCResGetDeviceInfoList();
                res.Serialize(ref list);
                Deliver(MbProduceSystem.MInstance, res);
            }
            finally { CGlobalConfig.Instance.IsNetworking = false; End(); }
        }

        // The order market's adverts come with the server's reply and show in the open booth panel.
        [Fact]
        public void AdvertListReplyShowsInOrderMarket()
        {
            try
            {
                StartIn(Home02.Name, 1, 2, 3, 7);
                Player.Attribute.Level = 3;
                CGlobalConfig.Instance.IsNetworking = true;
                MbTradeSystem.MInstance.OnLoadHomeData();
                Run("click CraftCtrl/TradeBooth", "wait 0.5", "click Tabs/TabOrder", "wait 0.5");
                CEntityAdvertList adverts = new CEntityAdvertList();
                adverts.Objects.Add(new CEntityAdvert { EntityName = "Alice", ItemID = 5001, ItemNum = 5, TotalPrice = 25 });
                CMsgCT2GCResGetEntityAdvertList res = new CMsgCT2GCResGetEntityAdvertList();
                res.Serialize(ref adverts);
                Deliver(MbTradeSystem.MInstance, res);
                Assert.Equal("Alice: Wheat x5 $25", Screen("Slot1/Label"));
            }
            finally { CGlobalConfig.Instance.IsNetworking = false; End(); }
        }

        // The planet's data request that cannot be sent ends the load instead of waiting for replies.
        [Fact]
        public void SceneDataRequestThatFailsToSendEndsTheLoad()
        {
            try
            {
                Start(1);
                bool loaded = false;
                MbSceneSystem.MInstance.SendGetEntitySceneToGW(Player.InstID, CSceneSystem.Instance.CurrentSceneID, () => loaded = true);
                Run("wait 0.5");
                Assert.True(loaded);
                Assert.False(MbSceneSystem.MInstance.IsInvoking("_dispatchGetEntitySceneMsg"));
            }
            finally { End(); }
        }

        [Fact]
        public void SendMessageFailsWithoutConnection()
        {
            MbEntitySystem es = StartEntitySystem();
            int waiting = CSingleton<CDelayedMsgManager>.Instance.GetDelayedMsgCnt();
            Assert.False(es.SendMessage(new CMsgGC2GWReqGetDeviceInfoList(), new CMsgGW2GCResGetDeviceInfoList()));
            Assert.Equal(waiting, CSingleton<CDelayedMsgManager>.Instance.GetDelayedMsgCnt());
        }
    }
}

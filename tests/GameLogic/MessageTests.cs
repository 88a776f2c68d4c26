using System;
using BrivaNex.Network;
using GameLogic;
using PTBuf;
using TalriTia.Framework;
using TalriTia.Utility;
using UnityEngine;
using Xunit;

namespace Tests.GameLogic
{
    // The game's CMsg* messages over the framework: received through the gateway client into
    // MbEntitySystem's and the produce script's handlers, and refused when there is no connection.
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

        [Fact]
        public void DeviceListReplyReachesProduceScript()
        {
            EngineHost.Reset();
            CPlayerDebug.Instance.DebugInit();
            new GameObject("MbProduceSystem").AddComponent<MbProduceSystem>();
            EngineHost.Step(1f / 30f);
            ushort deviceID = MbDevice.S_GetDeviceID(99, 1);
            CGlobalConfig.Instance.IsNetworking = true;
            try
            {
                MbProduceSystem.MInstance.OnLoadHomeData();     // the request stops at the expiry check
                Assert.False(MbProduceSystem.MInstance.IsDeviceUnlocked(deviceID));
                CDeviceInfoList list = new CDeviceInfoList();
                list.Objects.Add(new CDeviceInfo { DeviceID = deviceID, UnlockTime = "2014-02-16 12:38:59" });
                CMsgGW2GCResGetDeviceInfoList res = new CMsgGW2GCResGetDeviceInfoList();
                res.Serialize(ref list);
                CStream s = new CStream();
                s.Write(MbProduceSystem.MInstance.ECHO);
                res.Serialize(s);
                byte[] frame = s.ToArray();
                Assert.True(CSingleton<CGatewayServerClt>.Instance.TcpClient.CbParsMsg(frame, frame.Length));
                EngineHost.Step(1f / 30f);
                Assert.True(MbProduceSystem.MInstance.IsDeviceUnlocked(deviceID));
            }
            finally { CGlobalConfig.Instance.IsNetworking = false; }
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

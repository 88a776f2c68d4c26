using System;
using BrivaNex.Network;
using PTBuf;
using TalriTia.Framework;
using TalriTia.Utility;
using UnityEngine;
using Xunit;

namespace Tests.GameLogic
{
    // The game's CMsg* messages over the framework: received through the gateway client into
    // MbEntitySystem's handler, and refused when there is no connection.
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
        public void SendMessageFailsWithoutConnection()
        {
            MbEntitySystem es = StartEntitySystem();
            int waiting = CSingleton<CDelayedMsgManager>.Instance.GetDelayedMsgCnt();
            Assert.False(es.SendMessage(new CMsgGC2GWReqGetDeviceInfoList(), new CMsgGW2GCResGetDeviceInfoList()));
            Assert.Equal(waiting, CSingleton<CDelayedMsgManager>.Instance.GetDelayedMsgCnt());
        }
    }
}

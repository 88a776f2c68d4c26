/*
 * Script-side data of a player (CPlayer.ScriptData): the states of its devices and booths, which
 * LSProduceSystem and LSBoothSystem keep here.
 */
using System;
using System.Collections.Generic;
using PTBuf;

namespace LSScripts
{
    public class LSPlayerData : CPlayerDataInterface
    {
        // 设备状态, key 为设备ID (MbDevice.S_GetDeviceID)
        public Dictionary<ushort, CDeviceInfo> Devices = new Dictionary<ushort, CDeviceInfo>();
        // 摊位, 下标为摊位序号
        public List<CEntityBooth> Booths = new List<CEntityBooth>();

        public static object C_CreateInstance()
        {
            return new LSPlayerData();
        }

        /// <summary>
        /// 取主角的脚本数据
        /// </summary>
        public static LSPlayerData S_GetMainPlayerData()
        {
            GameLogic.CPlayer player = GameLogic.CPlayerManager.Instance.MainPlayer;
            if (player == null || player.ScriptData == null)
                return null;
            return player.ScriptData.C_GetInstance() as LSPlayerData;
        }

        public void C_DeInit()
        {
            Devices.Clear();
            Booths.Clear();
        }

        public object C_GetInstance()
        {
            return this;
        }
    }
}

/*
 * NPC dialog handlers: a choice whose Handles entry in the Npcdialog table reads "2-<name>" calls
 * the method <name> here (CNpcDialog._dispatchHandler).
 */
using System;
using UnityEngine;
using BrivaNex.Utility;

namespace LSScripts
{
    public class LSNpcDialogHandler
    {
        /// <summary>
        /// "2-GoHome": 回家园 (飞船)
        /// </summary>
        public void GoHome()
        {
            CLoadingScene.AsncyLoadScene(CSceneName.SceneName_Home, string.Empty, string.Empty);
        }

        /// <summary>
        /// "2-ShowOrderTask": 打开订单任务界面
        /// </summary>
        public void ShowOrderTask()
        {
            MbTaskSystem.MInstance.ShowOrderTaskPanel();
        }

        /// <summary>
        /// "2-ShowWarehouse": 打开仓库
        /// </summary>
        public void ShowWarehouse()
        {
            MbTradeSystem.MInstance.ShowWareHouse(false);
        }
    }
}

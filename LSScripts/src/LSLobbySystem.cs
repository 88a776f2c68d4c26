/*
 * Lobby script (MbLobbySystem). C_ShowUI brings up the lobby main panel MUI_LobbyMain (in the
 * scene, else from its prefab), hands it to MbLobbySystem so its buttons reach the lobby's
 * operate handler, and fills it from the main player. C_Update keeps the panel in step with the
 * player's values; C_LogToGameWindow writes to the in-game log window (MbGameStringLog).
 */
using System;
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;

namespace LSScripts
{
    public class LSLobbySystem
    {
        private MbMUILobbyMain m_uiLobbyMain;
        private MbGameStringLog m_gameLog;
        private int m_lastLevel, m_lastExp, m_lastCoin, m_lastStamina;

        public void C_ShowUI()
        {
            GameObject objLobbyMain = GameObject.Find("MUI_LobbyMain");
            if (objLobbyMain == null)
            {
                objLobbyMain = LSUITools.LoadPanel(CUI01Prefab.MUI_LobbyMain);
                if (objLobbyMain == null)
                    return;
                // MbLobbySystem finds the panel by this name
                objLobbyMain.name = "MUI_LobbyMain";
            }
            m_uiLobbyMain = objLobbyMain.GetComponent<MbMUILobbyMain>();
            if (m_uiLobbyMain == null)
                return;

            // 由大厅系统接管按钮回调 (_ShowMUILobbyMain 绑定 OperateHandler)
            MbLobbySystem.MInstance.SendMessage("_ShowMUILobbyMain", SendMessageOptions.DontRequireReceiver);
            _setUIContent();
        }

        public void C_Update()
        {
            if (m_uiLobbyMain == null)
                return;
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;
            CPlayerAttr attr = player.Attribute;
            if (attr.Level != m_lastLevel || attr.Exp != m_lastExp || attr.Coin != m_lastCoin || attr.Stamina != m_lastStamina)
                _setUIContent();
        }

        public void C_OnDestroy()
        {
            m_uiLobbyMain = null;
            m_gameLog = null;
        }

        public void C_LogToGameWindow(string text)
        {
            if (m_gameLog == null)
                m_gameLog = UnityEngine.Object.FindObjectOfType<MbGameStringLog>();
            if (m_gameLog != null)
                m_gameLog.OnSubmit(text, MbGameStringLog.ETextColor.ETC_RED);
            else
                CDebugOut.LogWarning("<LSLobbySystem> " + text);
        }

        void _setUIContent()
        {
            CPlayer player = CPlayerManager.Instance.MainPlayer;
            if (player == null)
                return;

            MbMUILobbyMain.CUIContent content = new MbMUILobbyMain.CUIContent();
            content.Player = player;
            CPlayerlevelTmpl levelTmpl = CPlayerlevelTable.Instance.GetTmpl(player.Attribute.Level);
            content.LevelExp = levelTmpl != null ? levelTmpl.Exp : 0;
            content.StaminaLimit = CSingleton<CGameConfig>.Instance.GetValueInt("player_stamina_max");
            m_uiLobbyMain.SetUIContent(content);

            m_lastLevel = player.Attribute.Level;
            m_lastExp = player.Attribute.Exp;
            m_lastCoin = player.Attribute.Coin;
            m_lastStamina = player.Attribute.Stamina;
        }
    }
}

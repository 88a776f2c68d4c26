/*
 * Login screen script (MbLoginSystem). The first C_OnUpdate brings up MUI_Login01 and listens to
 * its login button; once the SDK has reported its init there, it asks for the SDK login once (the
 * SDK's answer comes to C_OnLoginResult). Offline the login goes straight on to the planet scene
 * through the loading scene, where MbLobbySystem creates the debug player. Online it connects the
 * login client to the login server of Config/GameConfig ("login_server/ip", "login_server/port")
 * and sends the account; the replies lead on to the gateway, the player's entity and the planet.
 * A failure is shown in a dialog box.
 */
using System;
using UnityEngine;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using BrivaNex.Network;
using TalriTia.Network;
using TalriTia.Framework;
using PTBuf;

namespace LSScripts
{
    public class LSLoginSys
    {
        private GameObject m_uiLogin;
        /// <summary>
        /// Set on the first update in the login scene and never cleared, so later frames do not
        /// look up or load the panel again.
        /// </summary>
        private bool m_isShown = false;
        /// <summary>
        /// True from the start of _login until a failure path clears it; while it is set, further
        /// button clicks and SDK results return at once, so only one login chain runs at a time.
        /// </summary>
        private bool m_isLogging = false;
        /// <summary>
        /// The Initialize call and the three reply handlers are registered on the first online
        /// attempt that gets a connection, and later attempts skip them so no handler is added
        /// twice.
        /// </summary>
        private bool m_isHandlerAdded = false;
        /// <summary>
        /// Keeps the SDK login request to one per object; if the SDK never reports IsInit, only the
        /// account and password login is offered.
        /// </summary>
        private bool m_isSdkLoginAsked = false;

        /// <summary>
        /// Called every frame: it shows the login panel once in the login scene and then waits for
        /// the SDK to be ready.
        /// </summary>
        public void C_OnUpdate()
        {
            // MbLoginSystem lives on after the login scene, the screen is brought up once there
            if (Application.loadedLevelName != CSceneName.SceneName_Login)
                return;
            if (!m_isShown)
            {
                m_isShown = true;
                _showLoginUI();
            }
            // SDK 初始化成功后请求一次 SDK 登录, 帐号密码登录照常可用
            if (!m_isSdkLoginAsked && CSingleton<CSDKManager>.Instance.IsInit)
            {
                m_isSdkLoginAsked = true;
                CSingleton<CSDKManager>.Instance.Login();
            }
        }

        /// <summary>
        /// SDK 登录结果
        /// </summary>
        public void C_OnLoginResult(bool success, string accountKey)
        {
            // A failed SDK login clears the in-progress flag, so the account and password button
            // still works afterwards.
            if (!success)
            {
                m_isLogging = false;
                return;
            }
            // The SDK path sends an empty account and password with the SDK's key, while the
            // button path sends account and password with an empty key.
            _login(string.Empty, string.Empty, accountKey);
        }

        void _showLoginUI()
        {
            m_uiLogin = GameObject.Find("MUI_Login01");
            if (m_uiLogin == null)
                m_uiLogin = LSUITools.LoadPanel(CUI01Prefab.MUI_Login01);
            if (m_uiLogin == null)
                return;

            MbUILogin01 uiLogin = m_uiLogin.GetComponent<MbUILogin01>();
            // The click panel is searched under m_ObjPanelRegisterLogin when the component names
            // one, else under the whole login object, and GetComponentInChildren also checks that
            // object itself.
            GameObject objPanel = (uiLogin != null && uiLogin.m_ObjPanelRegisterLogin != null) ? uiLogin.m_ObjPanelRegisterLogin : m_uiLogin;
            MbUIPanelRegisterLogin panel = objPanel.GetComponentInChildren<MbUIPanelRegisterLogin>();
            // Without a panel no click handler is set, and login can then only come through
            // C_OnLoginResult.
            if (panel != null)
                panel.SpriteClickHandler = _onSpriteClick;
        }

        void _onSpriteClick(GameObject target, MbUIPanelRegisterLogin.ESprite eSprite, UnityEngine.Object param)
        {
            // 注册按钮在界面上是禁用的 (MbUIPanelRegisterLogin.OnEnable)
            if (eSprite != MbUIPanelRegisterLogin.ESprite.ES_BTN_LOGIN)
                return;

            // A click whose parameter is not a CClickParam carries no account data and is ignored.
            MbUIPanelRegisterLogin.CClickParam clickParam = param as MbUIPanelRegisterLogin.CClickParam;
            if (clickParam == null)
                return;
            _login(clickParam.m_accountName, clickParam.m_passwordName, string.Empty);
        }

        void _login(string account, string password, string accountKey)
        {
            // Blocks a second login while one is under way; every failure path below resets the
            // flag before returning.
            if (m_isLogging)
                return;
            m_isLogging = true;

            // Offline there is no check of the account: the flag stays set and the planet scene
            // loads.
            if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
            {
                CDebugOut.Log("<LSLoginSys> offline login: " + account);
                CLoadingScene.AsncyLoadScene(CSceneName.SceneName_Planet, string.Empty, string.Empty);
                return;
            }

            string serverIP = CSingleton<CGameConfig>.Instance.GetValueStr("login_server/ip");
            int serverPort = CSingleton<CGameConfig>.Instance.GetValueInt("login_server/port");
            CGatewayServerClt client = CSingleton<CGatewayServerClt>.Instance;
            // An empty IP skips the connect; either that or a Connect that returns false shows the
            // dialog and allows another try.
            if (string.IsNullOrEmpty(serverIP) || !client.TcpClient.Connect(serverIP, serverPort))
            {
                CDebugOut.LogError(string.Format("<LSLoginSys> connect login server {0}:{1} failed", serverIP, serverPort));
                LSUITools.ShowDialog("loc_login", "loc_login_connect_failed");
                m_isLogging = false;
                return;
            }

            MbLoginSystem loginSystem = MbLoginSystem.MInstance;
            if (!m_isHandlerAdded)
            {
                m_isHandlerAdded = true;
                // The client is handed to MbLoginSystem before the handlers are added; the three
                // replies then drive the chain in order: authorize to _onLG2GCResLogin,
                // authenticate3 to _onGW2GCResLogin, authenticate5 to _onGW2GCResEnter.
                loginSystem.Initialize(client.TcpClient);
                loginSystem.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
                    (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHORIZE, _onLG2GCResLogin);
                loginSystem.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
                    (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHENTICATE3, _onGW2GCResLogin);
                loginSystem.AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGGATE_C,
                    (ushort)GameServer.S2CMSGGATE.S2CMSGGATE_AUTHENTICATE5, _onGW2GCResEnter);
            }

            CGatewayInfo info = new CGatewayInfo();
            info.AccountName = account;
            info.AccountPwd = password;
            info.AccountKey = accountKey;
            CMsgGC2LGReqLogin req = new CMsgGC2LGReqLogin();
            // The platform goes as the text of the SDK manager's CurPlatform value.
            req.Platform = CSingleton<CSDKManager>.Instance.CurPlatform.ToString();
            req.AccountKey = accountKey;
            // The account data is packed into the request; the second argument of SendMessage is
            // the reply object to fill, and a false return from the send ends in the failure
            // dialog.
            req.Serialize(ref info);
            if (!loginSystem.SendMessage(req, new CMsgLG2GCResLogin()))
                _onLoginFailed();
        }

        void _onLoginFailed()
        {
            LSUITools.ShowDialog("loc_login", "loc_login_failed");
            m_isLogging = false;
        }

        // 登录服务器验证通过: 转连网关
        void _onLG2GCResLogin(CMessageLabel label, CMessage msg)
        {
            CMsgLG2GCResLogin res = msg as CMsgLG2GCResLogin;
            CGatewayInfo info = null;
            if (res == null || res.Result != 0)
            {
                _onLoginFailed();
                return;
            }
            // On success the reply supplies the gateway address and the account ID that the next
            // step needs.
            res.Deserialize(ref info);

            CTcpClient client = CSingleton<CGatewayServerClt>.Instance.TcpClient;
            // The single TcpClient is reused: it is closed to the login server and reconnected to
            // the gateway, so the handlers added above still receive the gateway replies.
            client.Close();
            if (!client.Connect(info.GatewayIP, info.GatewayPort))
            {
                _onLoginFailed();
                return;
            }
            CAccountVerify verify = new CAccountVerify();
            verify.AccountID = info.AccountID;
            verify.AccountName = info.AccountName;
            verify.AccountKey = info.AccountKey;
            CMsgGC2GWReqLogin req = new CMsgGC2GWReqLogin();
            // The client_version value from the game config is sent with the verify data.
            req.ClientVersion = CSingleton<CGameConfig>.Instance.GetValueStr("client_version");
            req.Serialize(ref verify);
            if (!MbLoginSystem.MInstance.SendMessage(req, new CMsgGW2GCResLogin()))
                _onLoginFailed();
        }

        // 网关验证通过: 进入游戏
        void _onGW2GCResLogin(CMessageLabel label, CMessage msg)
        {
            CMsgGW2GCResLogin res = msg as CMsgGW2GCResLogin;
            CAccountVerify verify = null;
            if (res == null || res.Result != 0)
            {
                _onLoginFailed();
                return;
            }
            // Only the account ID is carried from the verify reply into the enter request.
            res.Deserialize(ref verify);
            CEntityInfo entity = new CEntityInfo();
            entity.AccountID = verify.AccountID;
            CMsgGC2GWReqEnter req = new CMsgGC2GWReqEnter();
            req.Serialize(ref entity);
            if (!MbLoginSystem.MInstance.SendMessage(req, new CMsgGW2GCResEnter()))
                _onLoginFailed();
        }

        // 收到角色信息: 创建主角, 进入星球
        void _onGW2GCResEnter(CMessageLabel label, CMessage msg)
        {
            CMsgGW2GCResEnter res = msg as CMsgGW2GCResEnter;
            CEntityInfo entity = null;
            if (res == null || res.Result != 0)
            {
                _onLoginFailed();
                return;
            }
            res.Deserialize(ref entity);
            // The main entity is created from the server data before the planet scene loads;
            // m_isLogging is not cleared on this path.
            CSingleton<CEntitySystem>.Instance.CreateEntity(true, entity);
            CLoadingScene.AsncyLoadScene(CSceneName.SceneName_Planet, string.Empty, string.Empty);
        }
    }
}

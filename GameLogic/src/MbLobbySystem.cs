/*
 * Runs the lobby scene. Awake registers the singleton, optionally caps the frame rate, finds the
 * two joysticks (left disabled) and the music sources under the main and follow cameras. Scene
 * preparation runs once, either from Start or from OnTableLoadComplete, after the lobby tables are
 * loaded. It loads the scene, spawns the players, creates the LSScripts.LSLobbySystem script
 * instance and gives control to the player. After that, Update, OnDestroy and LogToGameWindow
 * forward to that script. The joystick flags, the camera or player control mode and the music
 * source are kept in step by _setControlTarget. The detail panels are loaded lazily, and only one
 * of them is shown at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using BrivaNex.Utility;
using BrivaNex.Network;
using GameLogic;

#region 系统扩展
/// <summary>
/// The static m_instance holds whichever component ran Awake last, so a second lobby component in
/// the scene replaces the first as MInstance.
/// </summary>
public class MbLobbySystem : CMonoBehaviour
{
    // 环境光源
    public Light[] m_envLights = new Light[0];
    /// <summary>
    /// Day and night setups recolour this light. On the planet it is enabled only under player
    /// control, while m_SunLight2 is enabled only under camera control.
    /// </summary>
    public Light m_SunLight;
    public Light m_SunLight2;
    public Light m_PlayerLight;

    /// <summary>
    /// Read only in Awake. RestrictFrameRateValue is raised to at least 10 before being applied, so
    /// a value of 5 gives a target of 10 fps.
    /// </summary>
    public bool RestrictFrameRate;
    public int RestrictFrameRateValue = 30;
    /// <summary>
    /// Selects the branch in _setControlTarget and _waitForGuideEvent, and is copied into
    /// CSceneSystem when the scene is prepared. Only E_PLANET and E_HOME get any handling.
    /// </summary>
    public CSceneSystem.EPosition m_currentPosition;
    public bool IsDebugMode = true;
    public AudioSource FollowBackGroundMusic;
    public AudioSource BackgroundMusic;
    public EasyJoystick m_JoyStickLeft;
    public EasyJoystick m_JoyStickRight;
    /// <summary>
    /// Enum values index m_JoyStickFlags, and E_COUNT (2) sizes that array.
    /// </summary>
    public enum EJoystickIndex
    {
        E_LEFT = 0,
        E_RIGHT = 1,
        E_COUNT,
    };
    /// <summary>
    /// Stays null until _prepareGame runs. Until then, Update, OnDestroy and LogToGameWindow do
    /// nothing.
    /// </summary>
    CLSScriptInstance m_scriptInstance;
    
    static MbLobbySystem m_instance;
    /// <summary>
    /// If no component has run Awake yet, a new GameObject gets this component and a warning is
    /// logged. AddComponent runs Awake, which also sets m_instance before it is returned.
    /// </summary>
    public static MbLobbySystem MInstance
    { 
        get
        {
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbLobbySystem m_instance == null");
                m_instance = new GameObject("MbLobbySystem").AddComponent<MbLobbySystem>();
            }

            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;

        // The frame-rate cap is applied only at startup, so changing these fields later has no
        // effect.
        if (RestrictFrameRate)
        {
            if (RestrictFrameRateValue < 10)
            {
                RestrictFrameRateValue = 10;
            }

            Application.targetFrameRate = RestrictFrameRateValue;
        }

        // Both joysticks start disabled. Later, EnableJoySticks switches on only the ones flagged
        // in m_JoyStickFlags.
        GameObject LobbyJoystickMove = GameObject.Find("JoystickMove");
        if (LobbyJoystickMove != null)
        {
            m_JoyStickLeft = CObjectHelper.FindChildComponentByPath<EasyJoystick>(LobbyJoystickMove, "LLJoystick");
            if (m_JoyStickLeft != null)
            {
                m_JoyStickLeft.enable = false;
            }
            m_JoyStickRight = CObjectHelper.FindChildComponentByPath<EasyJoystick>(LobbyJoystickMove, "LRJoystick");
            if (m_JoyStickRight != null)
            {
                m_JoyStickRight.enable = false;
            }
        }

        // Each background music source is the "Audio Source" child of its camera. Its volume is
        // taken from the settings once, here.
        Camera mainCamera = MbCameraManager.MInstance.GetCamera(CGlobalConfig.mainCameraString);
        if (mainCamera != null)
        {
            BackgroundMusic = CObjectHelper.FindChildComponentByPath<AudioSource>(mainCamera.gameObject, "Audio Source");
            if (BackgroundMusic != null)
            {
                BackgroundMusic.volume = CSystemSettings.Instance.MusicVolume;
            }
        }

        Camera followCamera = MbCameraManager.MInstance.GetCamera(CGlobalConfig.followCameraString);
        if (followCamera != null)
        {
            FollowBackGroundMusic = CObjectHelper.FindChildComponentByPath<AudioSource>(followCamera.gameObject, "Audio Source");
            if (FollowBackGroundMusic != null)
            {
                FollowBackGroundMusic.volume = CSystemSettings.Instance.MusicVolume;
            }
        }

        // Offline, a debug player is created here so that _prepareGame finds a MainPlayer.
        if (CGlobalConfig.Instance.IsNetworking == false)
        {
            CPlayerDebug.Instance.DebugInit();
        }
    }

    /// <summary>
    /// The screen is set to white at once. If the lobby tables are not loaded yet,
    /// OnTableLoadComplete will run _prepareGame later instead.
    /// </summary>
    void Start()
    {
        // 打开主场景
        MbFullScreenColorTransition.MInstance.SetToWhite(300f);

        if (MbTableManager.Instance.IsTableLoadComplete(MbTableManager.ETableLoadSceneType.ETLST_LOBBY))
        {
            _prepareGame();
        }
    }

    void OnDestroy()
    {
        if (m_scriptInstance != null)
        {
            // Lets the script clean up when this component is destroyed. This is skipped if
            // preparation never completed.
            m_scriptInstance.CallMethod("C_OnDestroy", null, null);
        }
    }

    void Update()
    {
        if (m_scriptInstance != null)
        {
            // Drives the script's per-frame logic; nothing is forwarded before preparation.
            m_scriptInstance.CallMethod("C_Update", null, null);
        }
    }



    void OnApplicationFocus(bool focusStatus)
    {
        //Pause game by setting timeScale to zero, this can't handle for call back.
        if (Application.isMobilePlatform == true)
        {
            if (focusStatus == true)
            {
                Time.timeScale = 1.0f;
                Debug.Log("Game Resume: " + Time.realtimeSinceStartup);
            }
            else
            {
                Time.timeScale = 0.0f;
                Debug.Log("Game Paused: " + Time.realtimeSinceStartup);
            }
        }
    }

    /// <summary>
    /// The second entry point into preparation. The m_isPrepared guard makes a call after Start has
    /// already prepared do nothing.
    /// </summary>
    public void OnTableLoadComplete()
    {
        _prepareGame();
    }

    /// <summary>
    /// Set only at the end of a complete _prepareGame. An early return (networked with no
    /// MainPlayer) leaves it false, so a later call retries.
    /// </summary>
    bool m_isPrepared;
    // 处理游戏场景
    void _prepareGame()
    {
        if (m_isPrepared)
            return;
       
        // 如果玩家没有加载出来，不继续往下继续
        if (CPlayerManager.Instance.MainPlayer == null)
        {
            // Offline, a missing player is replaced by a debug player and preparation continues.
            // When networked, it stops and waits for a later call.
            if (CGlobalConfig.Instance.IsNetworking == false)
            {
                CPlayerDebug.Instance.DebugInit();
            }
            else
            {
                return;
            }
        }

        // 打开界面
        CDebugOut.Log("<Lobby System> 进入游戏场景");

        // Order matters: the position goes in first, then scene data for the current scene ID,
        // then the main player is spawned. Its GameObject is bound by tag before the non-players
        // are loaded.
        CSceneSystem.Instance.Position = m_currentPosition;

        MbSceneSystem.MInstance.LoadSceneData(CSceneSystem.Instance.CurrentSceneID);
        MbSceneSystem.MInstance.SpawnMainPlayer();
        // FindGameObjectWithTag returns one object carrying the player tag. Any code that needs
        // MainPlayer.gameObject depends on this step.
        CPlayerManager.Instance.MainPlayer.gameObject = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Player);
        MbSceneSystem.MInstance.LoadNonPlayer();
        
        //场景UI放在场景中生成
		m_scriptInstance = new CLSScriptInstance("LSScripts.LSLobbySystem");
        // From this point, Update and OnDestroy forward to the script.
        m_scriptInstance.CallMethod("C_ShowUI", null, null);
        // 加载一次性任务
        MbTaskSystem.MInstance.TryLoadOrderTask();
        

        // The lobby always starts in player control with the follow camera.
        _setControlTarget(false);

        CDebugOut.Log("<Lobby System> 游戏场景准备完毕");
        // Set after every step above, so a failure in any of them leaves the scene unprepared and
        // repeatable.
        m_isPrepared = true;

        // Both coroutines run in parallel: the guide event fires after 0.1 s, while the fade waits
        // for scene objects.
        StartCoroutine(_waitForGuideEvent(0.1f));
        StartCoroutine(_waitForSceneLoad());
    }

    /// <summary>
    /// Polls every 0.1 s until the default scene objects report loaded, then fades the white screen
    /// out over 2.
    /// </summary>
    IEnumerator _waitForSceneLoad()
    {
        while (!MbSceneSystem.MInstance.DefaultSceneObjectLoaded)
        {
            yield return new WaitForSeconds(0.1f);
        }
        MbFullScreenColorTransition.MInstance.FadeFromWhite(2f);
    }

    /// <summary>
    /// After the delay, sends an enter event for the current position. m_bFirst is true while the
    /// related guide is not complete. Other positions send nothing.
    /// </summary>
    IEnumerator _waitForGuideEvent(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        
        if (m_currentPosition == CSceneSystem.EPosition.E_PLANET)
        {
            int firstEnterGame = PlayerPrefs.GetInt(CGuideConst.FirstEnterGameGuideKey);

            UserEvent.CEntityEnterGame e = new UserEvent.CEntityEnterGame();
            e.m_bFirst = MbGuideManager.MInstance.IsGuideComplete(CGuideConst.FirstCutsceneGuideID) ? false : true;
            CSessionEventManager.Instance.SendEvent(e);
        }
        else if (m_currentPosition == CSceneSystem.EPosition.E_HOME)
        {
            UserEvent.CEntityEnterSpaceship e = new UserEvent.CEntityEnterSpaceship();
            e.m_bFirst = MbGuideManager.MInstance.IsGuideComplete(CGuideConst.LeaveSpacecraftGuideID) ? false : true;
            CSessionEventManager.Instance.SendEvent(e);
        }
    }

	// Day Night Light
    public void SetupDayLight()
    {
        // The day setup uses a warm grey ambient, white sun and player lights, player light
        // intensity 1.8, and switches all environment lights off.
        RenderSettings.ambientLight = new Color(0.62f, 0.58f, 0.53f);
        if (m_SunLight)
        {
            m_SunLight.color = Color.white;
        }
        if (m_SunLight2)
        {
            m_SunLight2.color = Color.white;
        }
        if (m_PlayerLight)
        {
            m_PlayerLight.color = Color.white;
            m_PlayerLight.intensity = 1.8f;
        }

        // 禁止环境光源
        foreach (Light l in m_envLights)
        {
            if (l)
            {
                l.enabled = false;
            }
        }

		m_isNight = false;
    }
	
	/// <summary>
	/// Mirrors SetupDayLight: dim grey ambient, blue suns, player light at 0.6 white and intensity
	/// 1.2, environment lights on.
	/// </summary>
	public void SetupNightLight()
	{
		RenderSettings.ambientLight = new Color(0.23f, 0.23f, 0.23f);
		if(m_SunLight)
		{
			m_SunLight.color = new Color(0.18f, 0.19f, 0.38f);
		}
        if (m_SunLight2)
        {
            m_SunLight2.color = new Color(0.18f, 0.19f, 0.38f);
        }
		
        if (m_PlayerLight)
        {
            // Multiplying Color.white by 0.6 scales all four channels, so alpha becomes 0.6 too.
            m_PlayerLight.color = Color.white * 0.6f;
            m_PlayerLight.intensity = 1.2f;
        }

        // 启用环境光源
        foreach (Light l in m_envLights)
        {
            if (l)
            {
                l.enabled = true;
            }
        }

		m_isNight = true;
    }

	/// <summary>
	/// Records which of the two light setups was applied last.
	/// </summary>
	bool m_isNight;
    #endregion


    /// <summary>
    /// Marks which joysticks EnableJoySticks may touch; an unflagged joystick keeps its current
    /// enable state.
    /// </summary>
    public bool[] m_JoyStickFlags = new bool[(int)EJoystickIndex.E_COUNT];

    /// <summary>
    /// Only flagged joysticks change. For example, flags {true, false} with enable = true turn the
    /// left stick on and leave the right one as it was.
    /// </summary>
    public void EnableJoySticks(bool enable)
    {
        for (int index = 0; index < m_JoyStickFlags.Length; ++index)
        {
            bool isEnable = m_JoyStickFlags[index];
            if (isEnable == false)
            {
                continue;
            }

            EJoystickIndex index_E = (EJoystickIndex)index;
            switch (index_E)
            {
                case EJoystickIndex.E_LEFT:
                    {
                        if (m_JoyStickLeft != null)
                        {
                            m_JoyStickLeft.enable = enable;
                        }
                    }
                    break;
                case EJoystickIndex.E_RIGHT:
                    {
                        if (m_JoyStickRight != null)
                        {
                            m_JoyStickRight.enable = enable;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// All flags are set first so the disable reaches both sticks. The flags are then cleared, so
    /// later EnableJoySticks calls change nothing until flags are set again.
    /// </summary>
    public void ResetJoyStickFlags()
    {
        for (int index = 0; index < m_JoyStickFlags.Length; ++index)
        {
            m_JoyStickFlags[index] = true;
        }
        this.EnableJoySticks(false);

        for (int index = 0; index < m_JoyStickFlags.Length; ++index)
        {
            m_JoyStickFlags[index] = false;
        }
    }
    /// <summary>
    /// Indices outside the array are ignored. This only changes the mask; EnableJoySticks must be
    /// called to apply it.
    /// </summary>
    public void SetJoyStickFlag(bool enable, EJoystickIndex index)
    {
        int i = (int)index;
        if (i < 0 || i >= m_JoyStickFlags.Length)
            return;

        m_JoyStickFlags[i] = enable;
    }

    /// <summary>
    /// Messages sent before preparation creates the script are dropped.
    /// </summary>
    public void LogToGameWindow(string errorMsg)
    {
        if (m_scriptInstance != null)
        {
            m_scriptInstance.CallMethod("C_LogToGameWindow", new Type[] { typeof(string) }, errorMsg);
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so while timeScale is 0 the load is delayed until the game
    /// resumes.
    /// </summary>
    IEnumerator _crLoadScene(string sceneName)
    {
        yield return new WaitForSeconds(1f);

        Application.LoadLevelAsync(sceneName);
    }

    /// <summary>
    /// Toggles according to the camera-control flag as it stands when the delay ends. This lets
    /// each pending coroutine see the result of the previous one.
    /// </summary>
    IEnumerator _cbSwitchTargetClickCoroutine(float fTime)
    {
        yield return new WaitForSeconds(fTime);
        if (CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA))
        {
            _setControlTarget(false);
        }
        else
        {
            _setControlTarget(true);
        }
    }
    /// <summary>
    /// Sets the input flags, camera, sun lights, joysticks and view for the current position, then
    /// starts or stops whichever music source is active.
    /// </summary>
    void _setControlTarget(bool isCamera = false)
    {
        if (m_currentPosition == CSceneSystem.EPosition.E_PLANET)
        {
            // Joystick mode allows only the left stick. Any other move mode clears all flags, so
            // the EnableJoySticks(true) call below enables nothing.
            if (CSystemSettings.Instance.MoveCtrlType == CSystemSettings.EMoveControlType.E_JOYSTICK)
            {
                this.SetJoyStickFlag(true, EJoystickIndex.E_LEFT);
                this.SetJoyStickFlag(false, EJoystickIndex.E_RIGHT);
            }
            else
            {
                this.ResetJoyStickFlags();
            }

            // Camera control: switches to the main camera and swaps the suns (first off, second
            // on). It disables the flagged joysticks and tells the player to stop moving.
            if (isCamera == true)
            {
                CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CONTROLCAMERA);
                CHandleFlag.Instance.DelFlag(CHandleFlag.EFlag.ES_CONTROLPLAYER);
                MbCameraManager.MInstance.SwitchCamera(CGlobalConfig.mainCameraString);
                if (m_SunLight != null)
                {
                    m_SunLight.enabled = false;
                }
                if (m_SunLight2 != null)
                {
                    m_SunLight2.enabled = true;
                }
                this.EnableJoySticks(false);
                MbSceneSystem.MInstance.SwitchView(true);
                CPlayerManager.Instance.MainPlayer.gameObject.SendMessage("Msg_StopMove", SendMessageOptions.DontRequireReceiver);

                Camera mainCamera = MbCameraManager.MInstance.GetCamera(CGlobalConfig.mainCameraString);
                // Fog time-zone shifting is turned on only once the guide system contains
                // LastGuideID.
                if (mainCamera != null && CGuideSystem.Instance.IsContainGuideID(CGuideConst.LastGuideID))
                {
                    MbPlanetFogCtrl fogCtrl = mainCamera.gameObject.GetComponent<MbPlanetFogCtrl>();
                    fogCtrl.IsEnableTimeZoneShift = true;
                }
            }
            else
            {
                // Player control: the reverse of the camera branch, with the follow camera, first
                // sun on, second sun off and flagged joysticks enabled.
                CHandleFlag.Instance.DelFlag(CHandleFlag.EFlag.ES_CONTROLCAMERA);
                CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CONTROLPLAYER);
                MbCameraManager.MInstance.SwitchCamera(CGlobalConfig.followCameraString);
                if (m_SunLight != null)
                {
                    m_SunLight.enabled = true;
                }
                if (m_SunLight2 != null)
                {
                    m_SunLight2.enabled = false;
                }
                this.EnableJoySticks(true);
                MbSceneSystem.MInstance.SwitchView(false);

                Camera followCamera = MbCameraManager.MInstance.GetCamera(CGlobalConfig.followCameraString);
                if (followCamera != null && CGuideSystem.Instance.IsContainGuideID(CGuideConst.LastGuideID))
                {
                    MbPlanetFogCtrl fogCtrl = followCamera.gameObject.GetComponent<MbPlanetFogCtrl>();
                    fogCtrl.IsEnableTimeZoneShift = true;
                }
            }
        }
        else if (m_currentPosition == CSceneSystem.EPosition.E_HOME)
        {
            // At home, the isCamera argument is ignored and control always goes to the player.
            CHandleFlag.Instance.DelFlag(CHandleFlag.EFlag.ES_CONTROLCAMERA);
            CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CONTROLPLAYER);

            if (CSystemSettings.Instance.MoveCtrlType == CSystemSettings.EMoveControlType.E_JOYSTICK)
            {
                this.SetJoyStickFlag(true, EJoystickIndex.E_LEFT);
                this.SetJoyStickFlag(false, EJoystickIndex.E_RIGHT);
                this.EnableJoySticks(true);
            }
            else
            {
                this.ResetJoyStickFlags();
                this.EnableJoySticks(false);
            }
        }

        // BackgroundMusic wins when it is active; the follow source is used only otherwise. The
        // MusicOn setting decides between Play and Stop.
        if (BackgroundMusic != null && BackgroundMusic.isActiveAndEnabled == true)
        {
            if (CSystemSettings.Instance.MusicOn == true)
            {
                BackgroundMusic.Play();
            }
            else
            {
                BackgroundMusic.Stop();
            }
        }
        else if (FollowBackGroundMusic != null && FollowBackGroundMusic.isActiveAndEnabled == true)
        {
            if (CSystemSettings.Instance.MusicOn == true)
            {
                FollowBackGroundMusic.Play();
            }
            else
            {
                FollowBackGroundMusic.Stop();
            }
        }
    }

    #region 大厅主界面
    /// <summary>
    /// Does nothing until _ShowMUILobbyMain has found the lobby main panel.
    /// </summary>
    public void OnPlayerInfoChange()
    {
        if (m_muiLobbyMain == null)
            return;

        MbMUILobbyMain mbMUILobbyMain = m_muiLobbyMain.GetComponent<MbMUILobbyMain>();
        if (mbMUILobbyMain != null)
        {
            mbMUILobbyMain.OnPropertyChange();
        }
    }
    /// <summary>
    /// On the first call, the lobby main panel is found by name and this class's handler is
    /// attached. Every call then hides all detail panels.
    /// </summary>
    void _ShowMUILobbyMain()
    {
        if (m_muiLobbyMain == null)
        {
            m_muiLobbyMain = GameObject.Find("MUI_LobbyMain");

            MbMUILobbyMain mbMUILobbyMain = m_muiLobbyMain.GetComponent<MbMUILobbyMain>();
            mbMUILobbyMain.OperateHandler = _CbMUILobbyMainOperateHandler;
        }

        {
            if (m_muiPet01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiPet01);
            }
            if (m_muiTask01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiTask01);
            }
            if (m_muiFriend01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiFriend01);
            }
            if (m_muiMail01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiMail01);
            }
            if (m_muiSetting01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiSetting01);
            }
        }
    }
    #endregion

    #region 详细宠物主界面
    /// <summary>
    /// The panel is loaded and bound to the main player's PetBag only on first use; later calls
    /// just reactivate it. Every other detail panel is hidden.
    /// </summary>
    void _ShowMUIPet01()
    {
        if (m_muiPet01 == null)
        {
            GameObject uiRoot = MbUIManager.MInstance.m_Obj2DUIRoot;
            m_muiPet01 = MbUIManager.MInstance.LoadUIPanel(uiRoot, CUI01Prefab.MUI_Pet01);

            MbMUIPet01 mbMUIPet01 = m_muiPet01.GetComponent<MbMUIPet01>();
            mbMUIPet01.OperateHandler = _CbMUIPet01OperateHandler;

            MbMUIPet01.CUIContent uiContent = new MbMUIPet01.CUIContent();
            uiContent.m_petBag = CPlayerManager.Instance.MainPlayer.PetBag;

            mbMUIPet01.SetUIContent(uiContent);
        }

        {
            if (m_muiPet01 != null)
            {
                MbUIManager.MInstance.ActiveUIPanel(m_muiPet01);
            }
            if (m_muiTask01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiTask01);
            }
            if (m_muiFriend01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiFriend01);
            }
            if (m_muiMail01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiMail01);
            }
            if (m_muiSetting01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiSetting01);
            }
        }
    }
    #endregion

    #region 详细任务主界面
    /// <summary>
    /// The task panel is handled by the task system, not by the panel fields here.
    /// </summary>
    public void ShowMUITask01()
    {
        MbTaskSystem.MInstance.ShowOrderTaskPanel();
    }
    #endregion

    #region 详细好友主界面
    /// <summary>
    /// Loaded once with empty content; after that it is only reactivated, while the other detail
    /// panels are hidden.
    /// </summary>
    public void ShowMUIFriend01()
    {
        if (m_muiFriend01 == null)
        {
            GameObject uiRoot = MbUIManager.MInstance.m_Obj2DUIRoot;
            
            m_muiFriend01 = MbUIManager.MInstance.LoadUIPanel(uiRoot, CUI01Prefab.MUI_Friend01);

            MbMUIFriend01 mbMUIFriend01 = m_muiFriend01.GetComponent<MbMUIFriend01>();
            mbMUIFriend01.OperateHandler = _CbMUIFriend01OperateHandler;

            MbMUIFriend01.CUIContent uiContent = new MbMUIFriend01.CUIContent();

            mbMUIFriend01.SetUIContent(uiContent);
        }

        {
            if (m_muiPet01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiPet01);
            }
            if (m_muiTask01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiTask01);
            }
            if (m_muiFriend01 != null)
            {
                MbUIManager.MInstance.ActiveUIPanel(m_muiFriend01);
            }
            if (m_muiMail01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiMail01);
            }
            if (m_muiSetting01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiSetting01);
            }
        }
    }
    #endregion

    #region 详细邮件主界面
    /// <summary>
    /// Same lazy load-then-show pattern as the friend panel, for the mail panel.
    /// </summary>
    void _ShowMUIMail01()
    {
        if (m_muiMail01 == null)
        {
            GameObject uiRoot = MbUIManager.MInstance.m_Obj2DUIRoot;
            m_muiMail01 = MbUIManager.MInstance.LoadUIPanel(uiRoot, CUI01Prefab.MUI_Mail01);

            MbMUIMail01 mbMUIMail01 = m_muiMail01.GetComponent<MbMUIMail01>();
            mbMUIMail01.OperateHandler = _CbMUIMail01OperateHandler;

            MbMUIMail01.CUIContent uiContent = new MbMUIMail01.CUIContent();

            mbMUIMail01.SetUIContent(uiContent);
        }

        {
            if (m_muiPet01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiPet01);
            }
            if (m_muiTask01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiTask01);
            }
            if (m_muiFriend01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiFriend01);
            }
            if (m_muiMail01 != null)
            {
                MbUIManager.MInstance.ActiveUIPanel(m_muiMail01);
            }
            if (m_muiSetting01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiSetting01);
            }
        }
    }
    #endregion

    #region 详细设置主界面
    /// <summary>
    /// The music and sound switches are taken from settings only when the panel is first loaded.
    /// </summary>
    public void ShowMUISetting01()
    {
        if (m_muiSetting01 == null)
        {
            GameObject uiRoot = MbUIManager.MInstance.m_Obj2DUIRoot;
            m_muiSetting01 = MbUIManager.MInstance.LoadUIPanel(uiRoot, CUI01Prefab.MUI_Setting01);

            MbMUISetting01 mbMUISetting01 = m_muiSetting01.GetComponent<MbMUISetting01>();
            mbMUISetting01.OperateHandler = _CbMUISetting01OperateHandler;

            MbMUISetting01.CUIContent uiContent = new MbMUISetting01.CUIContent();
            uiContent.musicOn = CSystemSettings.Instance.MusicOn;
            uiContent.soundOn = CSystemSettings.Instance.SoundOn;

            mbMUISetting01.SetUIContent(uiContent);
        }

        {
            if (m_muiPet01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiPet01);
            }
            if (m_muiTask01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiTask01);
            }
            if (m_muiFriend01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiFriend01);
            }
            if (m_muiMail01 != null)
            {
                MbUIManager.MInstance.DeactiveUIPanel(m_muiMail01);
            }
            if (m_muiSetting01 != null)
            {
                MbUIManager.MInstance.ActiveUIPanel(m_muiSetting01);
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Each field stays null until its panel is loaded or found. Each Show method activates its own
    /// panel and deactivates the rest.
    /// </summary>
    GameObject m_muiLobbyMain;
    GameObject m_muiPet01;
    GameObject m_muiTask01;
    GameObject m_muiFriend01;
    GameObject m_muiMail01;
    GameObject m_muiSetting01;

    #region 消息响应-from 大厅主界面
    /// <summary>
    /// Buttons without a statement in their case do nothing here. The switch button starts the
    /// delayed control toggle, and AR share loads the "lizzy_ar" scene after 1 s.
    /// </summary>
    void _CbMUILobbyMainOperateHandler(GameObject target, MbMUILobbyMain.EOperate eOperate, object param)
    {
        switch (eOperate)
        {
            case MbMUILobbyMain.EOperate.EO_SYSTEMBTN_CLICK:
                this.ShowMUISetting01();
                break;
            case MbMUILobbyMain.EOperate.EO_ACHIEVEMENTBTN_CLICK:
                break;
            case MbMUILobbyMain.EOperate.EO_TASKBTN_CLICK:
                this.ShowMUITask01();
                break;
            case MbMUILobbyMain.EOperate.EO_FRIENDBTN_CLICK:
                this.ShowMUIFriend01();
                break;
            case MbMUILobbyMain.EOperate.EO_CHATBTN_CLICK:
                break;
            case MbMUILobbyMain.EOperate.EO_COININCBTN_CLICK:
                break;
            case MbMUILobbyMain.EOperate.EO_ENERGYINCBTN_CLICK:
                break;
            case MbMUILobbyMain.EOperate.EO_DIAMONDINCBTN_CLICK:
                break;
            case MbMUILobbyMain.EOperate.EO_SWITCHBTN_CLICK:
                this.SwitchCameraControl();
                break;
            case MbMUILobbyMain.EOperate.EO_ShareAR_Click:
                StartCoroutine(_crLoadScene("lizzy_ar"));
                break;
        }
    }
    #endregion

    #region 消息响应-from 宠物界面
    /// <summary>
    /// Closing returns to the lobby main view, which hides every detail panel.
    /// </summary>
    void _CbMUIPet01OperateHandler(GameObject target, MbMUIPet01.EOperate eOperate, object param)
    {
        switch (eOperate)
        {
            case MbMUIPet01.EOperate.EO_Close_Click:
                this._ShowMUILobbyMain();
                break;
        }
    }
    #endregion

    #region 消息响应-from 好友界面
    /// <summary>
    /// Closing returns to the lobby main view, which hides every detail panel.
    /// </summary>
    void _CbMUIFriend01OperateHandler(GameObject target, MbMUIFriend01.EOperate eOperate, object param)
    {
        switch (eOperate)
        {
            case MbMUIFriend01.EOperate.EO_Close_Click:
                this._ShowMUILobbyMain();
                break;
        }
    }
    #endregion

    #region 消息响应-from 邮箱界面
    /// <summary>
    /// Closing returns to the lobby main view, which hides every detail panel.
    /// </summary>
    void _CbMUIMail01OperateHandler(GameObject target, MbMUIMail01.EOperate eOperate, object param)
    {
        switch (eOperate)
        {
            case MbMUIMail01.EOperate.EO_Close_Click:
                this._ShowMUILobbyMain();
                break;
        }
    }
    #endregion

    #region 消息响应-from 设置界面
    /// <summary>
    /// Music and sound clicks expect param to be a CCBParam carrying the new switch state.
    /// </summary>
    void _CbMUISetting01OperateHandler(GameObject target, MbMUISetting01.EOperate eOperate, object param)
    {
        switch (eOperate)
        {
            case MbMUISetting01.EOperate.EO_Close_Click:
                this._ShowMUILobbyMain();
                break;

            case MbMUISetting01.EOperate.EO_MUSIC_CLICK:
                {
                    MbMUISetting01.CCBParam ccbParam = (MbMUISetting01.CCBParam)param;
                    // The setting is stored first. Then only the source that _setControlTarget
                    // would pick (BackgroundMusic if active, else the follow one) is played or
                    // stopped.
                    CSystemSettings.Instance.MusicOn = ccbParam.boolValue;
                    if (ccbParam.boolValue == true)
                    {
                        if (BackgroundMusic != null && BackgroundMusic.isActiveAndEnabled == true)
                        {
                            BackgroundMusic.Play();
                        }
                        else if (FollowBackGroundMusic != null && FollowBackGroundMusic.isActiveAndEnabled == true)
                        {
                            FollowBackGroundMusic.Play();
                        }
                    }
                    else
                    {
                        if (BackgroundMusic != null && BackgroundMusic.isActiveAndEnabled == true)
                        {
                            BackgroundMusic.Stop();
                        }
                        else if (FollowBackGroundMusic != null && FollowBackGroundMusic.isActiveAndEnabled == true)
                        {
                            FollowBackGroundMusic.Stop();
                        }
                    }
                }
                break;

            case MbMUISetting01.EOperate.EO_SOUND_CLICK:
                // The sound switch only updates the setting; no source is touched here.
                CSystemSettings.Instance.SoundOn = ((MbMUISetting01.CCBParam)param).boolValue;
                break;
        }
    }
    #endregion

    /// <summary>
    /// Each call starts its own 0.3 s coroutine, so two clicks inside that window toggle twice and
    /// end in the starting mode. At E_HOME, either toggle ends in player control.
    /// </summary>
    public void SwitchCameraControl()
    {
        StartCoroutine(_cbSwitchTargetClickCoroutine(0.3f));
    }
}

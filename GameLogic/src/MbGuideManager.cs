/*
 * Runs tutorial guide groups. Session events become SGuideTrigger values (a trigger type plus a
 * string value). _triggerEvent matches each trigger against the guides bound to its type, and
 * against their restrict conditions, then queues the matching IDs in m_pendingTriggerList. Each
 * Update ticks the running CGuideGroup objects, removes finished ones (removal raises an
 * ETT_GUIDE_OVER trigger that can chain further guides), and then starts the queued guides. When
 * nothing is queued or running, some events call _checkLinearGuide, which starts the first
 * eligible linear guide. Completion goes through MbGuideSystem, which calls back OnFinishGuide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameLogic;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Utility;

public class MbGuideManager : MonoBehaviour
{
    #region 静态单例
    /// <summary>
    /// Awake assigns the scene instance; if none exists yet, the getter logs a warning and creates
    /// a new GameObject carrying the component.
    /// </summary>
    static MbGuideManager m_instance = null;
    public static MbGuideManager MInstance
    {
        get
        {
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbGuideManager m_instance == null");
                m_instance = new GameObject("MbGuideManager").AddComponent<MbGuideManager>();
            }

            return m_instance;
        }
    }
    #endregion

    /// <summary>
    /// When above 0 in offline mode, _delayStart marks guides 1 to DebugGuideID-1 as complete and
    /// then starts this guide.
    /// </summary>
    public int DebugGuideID = 0;

    /// <summary>
    /// Trigger type to guide IDs bound to it, built once by _parseGuideGroups; read it through
    /// TypeGuideGroupMap so the lazy build happens first.
    /// </summary>
    private Dictionary<CGuideEnum.ETriggerType, List<ushort>> m_mapTypeGuideGroups = new Dictionary<CGuideEnum.ETriggerType, List<ushort>>();
    /// <summary>
    /// Running groups keyed by guide ID; TriggerGuide refuses a second group for the same ID.
    /// </summary>
    private Dictionary<ushort, CGuideGroup> m_dicGuideGroups = new Dictionary<ushort, CGuideGroup>();
    /// <summary>
    /// Guides are started from this queue only at the end of Update, so m_dicGuideGroups is never
    /// added to inside its own enumeration loop.
    /// </summary>
    private List<ushort> m_pendingTriggerList = new List<ushort>();
    /// <summary>
    /// Finished IDs are collected here and removed after the loop, because removing from a
    /// dictionary while enumerating it throws.
    /// </summary>
    private List<ushort> m_removedGuideGroup = new List<ushort>();

    private GameObject m_MaskPanel = null;
    public GameObject MaskPanel { get { return m_MaskPanel; } }

    private UISprite m_SpriteMask = null;

    /// <summary>
    /// Set by _parseGuideGroups so the table scan runs only once.
    /// </summary>
    private bool m_isGuideGroupsParsed = false;

    public Dictionary<CGuideEnum.ETriggerType, List<ushort>> TypeGuideGroupMap
    {
        get 
        { 
            if(!m_isGuideGroupsParsed)
            {
                _parseGuideGroups();
            }

            return m_mapTypeGuideGroups; 
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
        UIPanel guidePanel = gameObject.GetComponent<UIPanel>();
        if (guidePanel != null)
        {
            // Sets the panel depth and the guide layer so the guide UI draws above other panels.
            guidePanel.depth = CGlobalData.UIPANEL_DEPTH_OF_GUIDEPAENL;
        }
        gameObject.layer = LayerMask.NameToLayer(CLayerDefine.LYR_GUIDE);
		
        // Unregistered in OnDestroy so the event manager does not keep calling a destroyed
        // component.
        CSessionEventManager.Instance.RegisterEventHandler(_HandleEvent);

        // The debug start path runs only when not networking.
        if(!CGlobalConfig.Instance.IsNetworking)
        {
            StartCoroutine(_delayStart());
        }
    }

    void OnDestroy()
    {
        CSessionEventManager.Instance.UnregisterEventHandler(_HandleEvent);
    }

    // Update is called once per frame
    void Update()
    {
        m_removedGuideGroup.Clear();
        foreach (KeyValuePair<ushort, CGuideGroup> pair in m_dicGuideGroups)
        {
            if(pair.Value.IsFinished)
            {
                m_removedGuideGroup.Add(pair.Key);
                continue;
            }

            if (pair.Value != null)
            {
                pair.Value.Update();
            }
        }	

        // Each removal raises ETT_GUIDE_OVER, which may queue follow-up guides that the next loop
        // starts in the same frame.
        foreach(ushort guideID in m_removedGuideGroup)
        {
            // 清空已经完成的指引组
            _onRemoveGuide(guideID);
        }

        foreach (ushort guideID in m_pendingTriggerList)
        {
            TriggerGuide(guideID);
        }
        // Cleared only after all entries are started; TriggerGuide itself never touches this list.
        m_pendingTriggerList.Clear();
    }

    public void TriggerGuide(ushort guideID)
    {
        // Guides already complete in CGuideSystem, or already running, are ignored; a group is
        // added only if InitGuideGroup succeeds.
        if(CGuideSystem.Instance.IsContainGuideID(guideID))
        {
            return;
        }

        if(m_dicGuideGroups.ContainsKey(guideID))
        {
            // 有可能指引会重复触发，触发时应该检查是否已经完成，如果没有完成的话有可能还在执行，则应该忽略
            CDebugOut.LogError(string.Format("Guide<{0}> is already running", guideID));
            return;
        }

        CGuideGroup guideGroup = new CGuideGroup();
        if(guideGroup.InitGuideGroup(guideID))
        {
            m_dicGuideGroups.Add(guideID, guideGroup);
        }
    }

    public bool IsGuideComplete(ushort guideID)
    {
        // Completion is decided only by CGuideSystem, not by the groups running here.
        return CGuideSystem.Instance.IsContainGuideID(guideID);
    }

    public bool IsGuideStepComplete(ushort guideID, ushort stepID)
    {
        // A completed guide counts every step as done; a guide that is not running and not
        // complete reports false.
        if (CGuideSystem.Instance.IsContainGuideID(guideID))
        {
            return true;
        }

        if (m_dicGuideGroups.ContainsKey(guideID))
        {
           return m_dicGuideGroups[guideID].IsStepComplete(stepID);
        }

        return false;
    }

    public bool IsFollowingGuideNow(ushort guideID)
    {
        // True while a group for the ID is held, including a finished one that Update has not yet
        // removed.
        foreach (KeyValuePair<ushort, CGuideGroup> pair in m_dicGuideGroups)
        {
            if (pair.Key == guideID)
            {
                return true;
            }
        }
        return false;
    }

    public void DebugResetGuide()
    {
        MbEntitySystem.MInstance.SendResetGuideMsgToGW();
    }

    // 调用之前应该确保guideID属性是有效的
    public void FinishGuide(ushort guideID)
    {
        // MbGuideSystem either records a local guide right away and calls OnFinishGuide, or
        // reports it to the server and waits for the reply.
        MbGuideSystem.MInstance.FinishGuide(guideID);
    }

    public void OnFinishGuide(ushort guideID)
    {
        // Only tells the running group to finish; the group is removed later in Update once it
        // reports IsFinished.
        if (m_dicGuideGroups.ContainsKey(guideID))
        {
            // teminate
            m_dicGuideGroups[guideID].OnGuideFinish();
            CDebugOut.Log("指引组结束：" + guideID);
        }      
    }

    private void _onRemoveGuide(ushort guideID)
    {
        m_dicGuideGroups.Remove(guideID);
        CDebugOut.Log("移除指引组：" + guideID);

        SGuideTrigger trigger = new SGuideTrigger();
        trigger.triggerType = CGuideEnum.ETriggerType.ETT_GUIDE_OVER;
        // The guide ID as a decimal string, which _triggerEvent compares with each guide's trigger
        // DataValue.
        trigger.triggerValue = string.Format("{0}", guideID);
        MInstance._triggerEvent(trigger);
    }

    private void _parseGuideGroups()
    {
        if (m_isGuideGroupsParsed)
        {
            return;
        }

        // Every guide in CGuideTable is bound under its trigger type; guides without an extended
        // template are skipped.
        foreach (KeyValuePair<ushort, GameLogic.CGuideTmpl> pair in GameLogic.CGuideTable.Instance.Tmpls)
        {
            GameLogic.CGuideTmplEx guideTmpl = CGuideTableEx.Instance.GetTmplEx(pair.Key);
            if (guideTmpl == null)
            {
                continue;
            }
        
            CGuideEnum.ETriggerType triggerType = (CGuideEnum.ETriggerType)guideTmpl.TriggerData.DataType;

            List<ushort> guideList;
            if (m_mapTypeGuideGroups.ContainsKey(triggerType))
            {
                guideList = m_mapTypeGuideGroups[triggerType];
            }
            else
            {
                guideList = new List<ushort>();
                m_mapTypeGuideGroups.Add(triggerType, guideList);
            }

            guideList.Add(pair.Key);
        }

        // Set after the loop, so TypeGuideGroupMap returns the full map from then on.
        m_isGuideGroupsParsed = true;
    }

    public struct SGuideTrigger
    {
        public CGuideEnum.ETriggerType triggerType;
        public string triggerValue;
    }

    public void _triggerEvent(SGuideTrigger trigger)
    {
        if (!TypeGuideGroupMap.ContainsKey(trigger.triggerType))
        {
            // A trigger type that no guide uses is only logged.
            CDebugOut.LogWarning(string.Format("<MbGuideManager.TriggerEvent>: {0}", trigger.triggerType));
            return;
        }

        // 检查该事件触发类型绑定的指引ID
        List<ushort> bindList = TypeGuideGroupMap[trigger.triggerType];
        foreach (ushort guideID in bindList)
        {
            if (IsGuideComplete(guideID))
            {
                continue;
            }

            // 检查trigger和guide1对应事件是否匹配
            CGuideTmplEx guideTmpl = CGuideTableEx.Instance.GetTmplEx(guideID);
            if (guideTmpl == null)
            {
                continue;
            }

            // Compared without regard to case, using the current culture. Example: a level-up to 5
            // sends "5" and matches a guide whose DataValue is "5".
            if (!trigger.triggerValue.Equals(guideTmpl.TriggerData.DataValue, System.StringComparison.CurrentCultureIgnoreCase))
            {
                continue;
            }

            // 触发指引条件满足，再检查其余的限制条件
            bool isRestrictSatisfied = true;
            // All restrict conditions must hold; a guide with no restrict data passes.
            foreach (CGuideTmplEx.SConditionData resData in guideTmpl.RestrictData)
            {
                // 如果指引条件不符合
                if (!_equalRestrict(resData))
                {
                    isRestrictSatisfied = false;
                    break;
                }
            }

            if (isRestrictSatisfied)
            {
                // 成功触发条件,开始该指引组
                m_pendingTriggerList.Add(guideID);
            }
        }
    }

    public void _checkLinearGuide()
    {
        // Unlike _triggerEvent, each guide's trigger data is checked as a condition of the current
        // state instead of being matched against an event.
        List<ushort> linearIDList = CGuideTableEx.Instance.GetLinearGuideIDList();
        foreach (ushort guideID in linearIDList)
        {
            if (IsGuideComplete(guideID))
            {
                continue;
            }

            // 检查trigger和guide1对应事件是否匹配
            CGuideTmplEx guideTmpl = CGuideTableEx.Instance.GetTmplEx(guideID);
            if (guideTmpl == null)
            {
                continue;
            }

            if (!_equalRestrict(guideTmpl.TriggerData))
            {
                continue;
            }

            // 触发指引条件满足，再检查其余的限制条件
            bool isRestrictSatisfied = true;
            foreach (CGuideTmplEx.SConditionData resData in guideTmpl.RestrictData)
            {
                // 如果指引条件不符合
                if (!_equalRestrict(resData))
                {
                    isRestrictSatisfied = false;
                    break;
                }
            }

            if (isRestrictSatisfied)
            {
                // 成功触发条件,开始该指引组
                m_pendingTriggerList.Add(guideID);
                // Stops at the first guide that qualifies, so the order of the linear list sets
                // the sequence.
                break;
            }
        }
    }

    private bool _equalRestrict(CGuideTmplEx.SConditionData resData)
    {
        CGuideEnum.ETriggerType resType = (CGuideEnum.ETriggerType)resData.DataType;
        switch (resType)
        {
            // 判断指引子
            case CGuideEnum.ETriggerType.ETT_GUIDE_OVER:
                // ETT_GUIDE_OVER holds when the named guide is complete.
                ushort restrictGuideID = (ushort)System.Convert.ToInt32(resData.DataValue);
                return CGuideSystem.Instance.IsContainGuideID(restrictGuideID);
            // 判断等级
            case CGuideEnum.ETriggerType.ETT_LEVEL_UP:
                // ETT_LEVEL_UP holds when the player has reached the level, e.g. DataValue "10" at
                // level 12 is true.
                byte targetLevel = System.Convert.ToByte(resData.DataValue);
                return targetLevel <= CPlayerManager.Instance.MainPlayer.Attribute.Level;
            // 判断所在的界面,家，太空船
            case CGuideEnum.ETriggerType.ETT_LOCATION:
                CSceneSystem.EPosition targetPos = (CSceneSystem.EPosition)System.Convert.ToByte(resData.DataValue);
                // ETT_LOCATION holds when the lobby's current position equals the stored position
                // value.
                return targetPos == MbLobbySystem.MInstance.m_currentPosition;
            // 设备是否解锁了
            case CGuideEnum.ETriggerType.ETT_DEVICE_UNLOCKED:
                // 设备列表加载完毕后才能判断设备是否解锁，也就是家园部分
                if (MbLobbySystem.MInstance.m_currentPosition != CSceneSystem.EPosition.E_HOME)
                {
                    return false;
                }

                byte deviceTableIndex = System.Convert.ToByte(resData.DataValue);
                // The stored table index is turned into a device ID by MbDevice.S_GetDeviceID.
                ushort restrictDeviceID = MbDevice.S_GetDeviceID(deviceTableIndex, 1);
                return MbProduceSystem.MInstance.IsDeviceUnlocked(restrictDeviceID);

            default:
                // Any other condition type counts as not met.
                break;
        }

        return false;
    }

    protected void _HandleEvent(CSessionEvent e)
    {
        ELogicEvent eventID = (ELogicEvent)e.GetEventType();

        // 进游戏指引
        switch (eventID)
        {
            case ELogicEvent.E_ENTITY_ENTERGAME:
                UserEvent.CEntityEnterGame enterGameEvent = (UserEvent.CEntityEnterGame)e;
                SGuideTrigger enterGameTrigger;
                enterGameTrigger = new SGuideTrigger();
                enterGameTrigger.triggerType = CGuideEnum.ETriggerType.ETT_ENTER_GAME;
                // The first-entry flag is sent as "1" or "0".
                enterGameTrigger.triggerValue = string.Format("{0}",enterGameEvent.m_bFirst ? 1 : 0);
                _triggerEvent(enterGameTrigger);
                // The linear check runs only when no guide is queued or running, so linear guides
                // never overlap other guides.
                if (m_pendingTriggerList.Count == 0 && m_dicGuideGroups.Count == 0)
                {
                    _checkLinearGuide();
                }
                break;
            case ELogicEvent.E_ENTITY_LEVELUP:
                UserEvent.CEntityLevelUp entityLevelupEvent = (UserEvent.CEntityLevelUp)e;
                if (entityLevelupEvent.m_player == null)
                {
                    return;
                }
                SGuideTrigger levelUpTrigger;
                levelUpTrigger = new SGuideTrigger();
                levelUpTrigger.triggerType = CGuideEnum.ETriggerType.ETT_LEVEL_UP;
                // The trigger value is the new player level.
                levelUpTrigger.triggerValue = string.Format("{0}", entityLevelupEvent.m_player.Attribute.Level);
                _triggerEvent(levelUpTrigger);
                break;
            case ELogicEvent.E_NPCTALK_FINISHED:
                UserEvent.CNpcTalkFinished npcTalkEvent = (UserEvent.CNpcTalkFinished)e;
                // A dialog ID of 0 raises no trigger.
                if (npcTalkEvent.dialogID == 0)
                {
                    return;
                }
                SGuideTrigger npcTalkTrigger;
                npcTalkTrigger = new SGuideTrigger();
                npcTalkTrigger.triggerType = CGuideEnum.ETriggerType.ETT_NPC_TALK;
                npcTalkTrigger.triggerValue = string.Format("{0}", npcTalkEvent.dialogID);
                _triggerEvent(npcTalkTrigger);
                break;
            case ELogicEvent.E_UI_WINDOW_OPEN:
                UserUIEvent.CUIWindowOpen windowOpenEvent = (UserUIEvent.CUIWindowOpen)e;
                SGuideTrigger windowOpenTrigger;
                windowOpenTrigger = new SGuideTrigger();
                windowOpenTrigger.triggerType = CGuideEnum.ETriggerType.ETT_WINDOW_OPEN;
                // The window type is sent as its integer value.
                windowOpenTrigger.triggerValue = string.Format("{0}", (int)windowOpenEvent.openType);
                _triggerEvent(windowOpenTrigger);
                break;
            case ELogicEvent.E_ENTITY_ENTERSPACESHIP:
                UserEvent.CEntityEnterSpaceship entityEnterSpaceShipEvent = (UserEvent.CEntityEnterSpaceship)e;
                SGuideTrigger enterSpaceShipTrigger;
                enterSpaceShipTrigger = new SGuideTrigger();
                enterSpaceShipTrigger.triggerType = CGuideEnum.ETriggerType.ETT_ENTER_SPACESHIP;
                enterSpaceShipTrigger.triggerValue = string.Format("{0}", entityEnterSpaceShipEvent.m_bFirst ? 1 : 0);
                _triggerEvent(enterSpaceShipTrigger);
                if (m_pendingTriggerList.Count == 0 && m_dicGuideGroups.Count == 0)
                {
                    _checkLinearGuide();
                }
                break;
            case ELogicEvent.E_DEVICE_UNLOCKED:
                UserEvent.CDeviceUnlocked deviceUnlockedEvent = (UserEvent.CDeviceUnlocked)e;
                SGuideTrigger unlockDeviceTrigger;
                unlockDeviceTrigger = new SGuideTrigger();
                unlockDeviceTrigger.triggerType = CGuideEnum.ETriggerType.ETT_DEVICE_UNLOCKED;
                unlockDeviceTrigger.triggerValue = string.Format("{0}", deviceUnlockedEvent.deviceTmplID);
                _triggerEvent(unlockDeviceTrigger);
                break;
            case ELogicEvent.E_SCENE_HAR_OBJ:
                UserEvent.CSceneHarObj sceneHarObjEvent = (UserEvent.CSceneHarObj)e;
                SGuideTrigger sceneHarObjTrigger;
                sceneHarObjTrigger = new SGuideTrigger();
                sceneHarObjTrigger.triggerType = CGuideEnum.ETriggerType.ETT_HARVEST_CREATURE;
                sceneHarObjTrigger.triggerValue = string.Format("{0}", sceneHarObjEvent.creatureID);
                _triggerEvent(sceneHarObjTrigger);
                break;
            case ELogicEvent.E_DEVICE_DATA_READY:
                // Device data only feeds the linear check, since the ETT_DEVICE_UNLOCKED condition
                // needs the device list at home.
                if (m_pendingTriggerList.Count == 0 && m_dicGuideGroups.Count == 0)
                {
                    _checkLinearGuide();
                }
                break;
        }
    }

    IEnumerator _delayStart()
    {
        // With DebugGuideID 5, IDs 1 to 4 are added as complete both before and after the 3-second
        // wait, and then guide 5 is triggered.
        if (DebugGuideID > 0)
        {
            for (int i = 1; i < DebugGuideID; ++i)
            {
                CGuideSystem.Instance.DebugAddGuideID((ushort)i);
            }
        }		

        yield return new WaitForSeconds(3);
        if (DebugGuideID > 0)
        {
            for (int i = 1; i < DebugGuideID; ++i)
            {
                CGuideSystem.Instance.DebugAddGuideID((ushort)i);
            }
            TriggerGuide((ushort)DebugGuideID);
        }
	}

    public void SetMaskVisible(bool visible)
    {
        // The mask is spawned on first use only. If spawning or the sprite lookup fails, the call
        // returns and the next call tries again.
        if(m_SpriteMask == null)
        {
            m_MaskPanel = MbUIManager.MInstance.SpawnUIObject(MbUIManager.MInstance.UIRoot2D, CPrefabFile.MUI_ScreenMask);
            if (m_MaskPanel == null)
            {
                return;
            }

            m_SpriteMask = m_MaskPanel.GetComponentInChildren<UISprite>();
            if (m_SpriteMask == null)
            {
                return;
            }
        }

        if (m_SpriteMask != null)
        {
            if (visible)
            {        
                // Visible means half-transparent white with the panel depth raised to the
                // guide-mask depth; hidden only clears the colour and keeps the panel.
                m_SpriteMask.color = new Color(1, 1, 1, 0.5f);
                m_MaskPanel.GetComponent<UIPanel>().depth = CGlobalData.UIPANEL_DEPTH_OF_GUIDEMASK;
            }
            else
            {
                m_SpriteMask.color = Color.clear;
            }
        }

    }
}

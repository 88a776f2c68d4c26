/*
 * Drives the view side of the player character in the lobby. On Start it attaches an animator
 * state manager, effect mount points and the character controller that fits the current scene:
 * gravity-based on the space station planet, RPG-style elsewhere. Each frame, the main player on
 * the planet reports its triangle area and nearest vertex as session events. LateUpdate freezes
 * the gravity body while the constructing flag is set. Other components call the Msg_ methods to
 * drive animation, rotation and foot effects. The equip methods attach models to hand mount points
 * and add a fishing controller when a fishing rod is worn.
 */
using System;
using System.Collections.Generic;
using TalriTia.Utility;
using GameLogic;
using UDBase.Common;
using BrivaNex.Utility;
using Object = UnityEngine.Object;
using UnityEngine;

/// <summary>
/// 玩家角色的Monobehaviour对象脚本用于绑定玩家角色的mBehaviourObj与玩家角色兼容使用的csCreature逻辑对象，
/// 以及在Monobehaviour对象中重现csCreature应该具有的的功能，
/// 主要用于播放角色的动画和实现角色的一些效果，修改角色外观等
/// </summary>
public class MbPlayer : MonoBehaviour
{
    /// <summary>
    /// These multiply the Animator's overall playback speed while walking or running. They are
    /// separate from the speed float that selects the blend.
    /// </summary>
    public float m_walkAnimSpeed = 1.0f;
    public float m_runAnimSpeed = 1.5f;

    private bool m_isMainPlayer = false;
    /// <summary>
    /// The setter forwards the flag only to MbGravityCharacterCtrl. MbRPGCharacterCtrl gets the
    /// value once, in Start, so a later change in a non-station scene reaches only this field.
    /// </summary>
    public bool IsMainPlayer
    {
        get { return m_isMainPlayer; }
        set
        {
            m_isMainPlayer = value;
            MbGravityCharacterCtrl theCtrl = gameObject.GetComponent<MbGravityCharacterCtrl>();
            if (theCtrl != null)
            {
                theCtrl.IsMainPlayer = value;
            }
        }
    }

    /// <summary>
    /// PutOnEquip and PutOffEquip set and clear these two together for the right-hand item.
    /// IsEquiped reads only the object.
    /// </summary>
    private GameObject m_curEquipmentObj;
    private CItemTmpl m_curEquipmentItem;

    private MbCharacterAnimatorStateMgr m_animatorStateMgr;

    private MbCPlayer101 m_mbPlayerScript;
    private MbGravity m_mbPlayerGravityCtrl;

    /// <summary>
    /// -1 means no area is known yet. Update compares the current area with the last one, so an
    /// event goes out only on a change.
    /// </summary>
    private sbyte m_iCurrentAreaID = -1;
    private sbyte m_iLastAreaID = -1;
    public sbyte CurrentAreaID
    {
        get { return m_iCurrentAreaID; }
    }

    private sbyte m_lastNearestVertexID = -1;
    public sbyte NearestVertexID
    {
        get { return m_lastNearestVertexID; }
    }

    //是否手持灯棒
    private bool m_isLightStickOn;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

        // The Animator may sit on a child model, so the state manager is found or added on that
        // child's object. If no Animator exists, the manager stays null and every Msg_PlayAnim
        // call returns early.
        Animator tAnimator = gameObject.GetComponentInChildren<Animator>();
        if (tAnimator != null)
        {
            m_animatorStateMgr = tAnimator.gameObject.GetComponent<MbCharacterAnimatorStateMgr>();
            if (m_animatorStateMgr == null)
            {
                m_animatorStateMgr = tAnimator.gameObject.AddComponent<MbCharacterAnimatorStateMgr>();
            }
        }

        m_mbPlayerScript = gameObject.GetComponent<MbCPlayer101>();
        if (m_mbPlayerScript == null)
        {
            m_mbPlayerScript = gameObject.AddComponent<MbCPlayer101>();
        }

        // The scene position picks the controller set. The space station gets MbGravity,
        // MbGravityCharacterCtrl and head and footstep effect points; any other position gets
        // MbRPGCharacterCtrl and only the head point. Only this branch sets m_mbPlayerGravityCtrl,
        // which LateUpdate needs.
        if (CSingleton<CSceneSystem>.Instance.Position == CSceneSystem.EPosition.E_PLANET)
        {

            m_mbPlayerGravityCtrl = NGUITools.AddMissingComponent<MbGravity>(gameObject);
            if (gameObject.GetComponent<MbGravityCharacterCtrl>() == null)
            {
                gameObject.AddComponent<MbGravityCharacterCtrl>();
            }
            gameObject.GetComponent<MbGravityCharacterCtrl>().IsMainPlayer = m_isMainPlayer;

            // Mount points are registered only when MbEffectPosition is newly added here, so an
            // object that already carries one keeps its own positions.
            MbEffectPosition tEffectPos = gameObject.GetComponent<MbEffectPosition>();
            if (tEffectPos == null)
            {
                tEffectPos = gameObject.AddComponent<MbEffectPosition>();
                tEffectPos.AddPosition((Byte)EEffectPosition.E_HEAD, MbCPlayer101MountPoint.ms_sMountPointPath[(int)MbCPlayer101MountPoint.EMountPoint.EMP_HEAD]);
                tEffectPos.AddPosition((Byte)EEffectPosition.E_FOOTSTEP, MbCPlayer101MountPoint.ms_sMountPointPath[(int)MbCPlayer101MountPoint.EMountPoint.EMP_ROOT]);
            }
        }
        else
        {

            if (gameObject.GetComponent<MbRPGCharacterCtrl>() == null)
            {
                gameObject.AddComponent<MbRPGCharacterCtrl>();
            }
            gameObject.GetComponent<MbRPGCharacterCtrl>().IsMainPlayer = m_isMainPlayer;

            MbEffectPosition tEffectPos = gameObject.GetComponent<MbEffectPosition>();
            if (tEffectPos == null)
            {
                tEffectPos = gameObject.AddComponent<MbEffectPosition>();
                tEffectPos.AddPosition((Byte)EEffectPosition.E_HEAD, MbCPlayer101MountPoint.ms_sMountPointPath[(int)MbCPlayer101MountPoint.EMountPoint.EMP_HEAD]);
            }
        }
    }


    /// <summary>
    /// 每帧记录玩家当前处于哪一个区域，以及那一个区域内的最近点
    /// </summary>
    void Update()
    {
        // Tracking runs only for the main player on the space station, and only while
        // ES_CONTROLPLAYER is set.
        if (CSingleton<CSceneSystem>.Instance.Position == CSceneSystem.EPosition.E_PLANET && IsMainPlayer)
        {
            if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
            {
                // Example: standing in area 3 for several frames sends nothing. Stepping into area
                // 5 sends one CEntityAreaChange carrying 5 and stores 5 as the last area.
                m_iCurrentAreaID = CSingleton<CSphereArea>.Instance.GetTriangleIndex(transform.position);
                if (m_iCurrentAreaID != m_iLastAreaID)
                {
                    //发生了区域切换
                    UserEvent.CEntityAreaChange theAreaChangeEvent = new UserEvent.CEntityAreaChange();
                    theAreaChangeEvent.isMainPlayer = true;
                    theAreaChangeEvent.m_currentAreaID = m_iCurrentAreaID;
                    CSingleton<CSessionEventManager>.Instance.SendEvent(theAreaChangeEvent);
                    m_iLastAreaID = m_iCurrentAreaID;
                }

                // The vertex is searched within the current area and cast to sbyte, so only
                // indices up to 127 survive intact. Unlike the area, the stored vertex is
                // overwritten every frame, changed or not.
                sbyte nearestVertex = (sbyte)CSingleton<CSphereArea>.Instance.GetNearestVertex(m_iCurrentAreaID, transform.position);
                if (nearestVertex != m_lastNearestVertexID)
                {
                    UserEvent.CEntityAreaChange2 theAreaChangeEvent = new UserEvent.CEntityAreaChange2();
                    theAreaChangeEvent.isMainPlayer = true;
                    theAreaChangeEvent.m_nearestVertexID = nearestVertex;
                    CSingleton<CSessionEventManager>.Instance.SendEvent(theAreaChangeEvent);
                }
                m_lastNearestVertexID = nearestVertex;
            }
            else
            {
                // Forgetting both last values while control is off makes the first controlled
                // frame afterwards send both events, even if the player never moved.
                // m_iCurrentAreaID keeps its old value meanwhile.
                m_iLastAreaID = -1;
                m_lastNearestVertexID = -1;
            }
        }
    }

    public enum EEffectPosition
    {
        E_ROOT = 0,     //组件根
        E_FOOTSTEP,     //角色脚底
        E_HEAD,     //角色头部

    }

    /// <summary>
    /// 用于控制渲染相机移动时玩家角色本身的移动处理与飞船中一致
    /// 为主角滚球重力插件提供Rigidbody.等刚体参数修改的时机
    /// 必须提供在LateUpdate里。
    /// </summary>
    void LateUpdate()
    {
        // Only the space station path sets m_mbPlayerGravityCtrl, so this does nothing elsewhere.
        // The isActiveAndEnabled checks make each branch act once per change of the constructing
        // flag, not every frame.
        if (IsMainPlayer && m_mbPlayerGravityCtrl != null)
        {
            //建造实体时不再能够移动角色
            if (CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING))
            {
                if (m_mbPlayerGravityCtrl.isActiveAndEnabled)
                {
                    //为防控制角色移动还没到目的，之后还不能移动_添加停止角色移动的处理
                    MbGravityCharacterCtrl theGravityChatactorCtrl = gameObject.GetComponent<MbGravityCharacterCtrl>();
                    if (theGravityChatactorCtrl != null && theGravityChatactorCtrl.IsMoving())
                    {
                        theGravityChatactorCtrl.StopMove();
                    }

                    // Disabling MbGravity and freezing all axes holds the body still while
                    // building. The else branch restores rotation-only freezing, so the body can
                    // move again but physics still cannot rotate it.
                    m_mbPlayerGravityCtrl.enabled = false;
                    //冻结刚体的移动和旋转
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }

            }
            else
            {
                if (!m_mbPlayerGravityCtrl.isActiveAndEnabled)
                {
                    m_mbPlayerGravityCtrl.enabled = true;
                    rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
                }
            }
        }
    }

    /// <summary>
    /// A speed float of zero selects the idle blend, and playback speed goes back to 1 after walk
    /// or run changed it.
    /// </summary>
    public void Msg_PlayAnimWait()
    {
        if (m_animatorStateMgr == null)
        {
            return;
        }
        m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, 0.0f);
        m_animatorStateMgr.StateMgr.currentAnimator.speed = 1.0f;
    }

    /// <summary>
    /// The argument feeds the blend float, while playback speed comes from m_walkAnimSpeed.
    /// Msg_PlayAnimRun works the same way with m_runAnimSpeed.
    /// </summary>
    public void Msg_PlayAnimWalk(float walkSpeed)
    {
        if (m_animatorStateMgr == null)
        {
            return;
        }
        
        m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, walkSpeed);
        m_animatorStateMgr.StateMgr.currentAnimator.speed = m_walkAnimSpeed;
    }

    public void Msg_PlayAnimRun(float runSpeed)
    {
        if (m_animatorStateMgr == null)
        {
            return;
        }
        m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, runSpeed);
        m_animatorStateMgr.StateMgr.currentAnimator.speed = m_runAnimSpeed;
    }

    public void Msg_PlayAnimPlant()
    {
        if (m_animatorStateMgr == null)
        {
            return;
        }
        m_animatorStateMgr.StateMgr.currentAnimator.SetTrigger(m_animatorStateMgr.m_plantingTrigger);
    }

    /// <summary>
    /// The rotation goes to the first controller found, the gravity one before the RPG one, so that
    /// controller performs the turn. With neither present, the transform is set directly.
    /// </summary>
    public void Msg_RotateCharacter(Quaternion rot)
    {
        if (GetComponent<MbGravityCharacterCtrl>() != null)
        {
            GetComponent<MbGravityCharacterCtrl>().RotateTo(rot);
        }
        else if (GetComponent<MbRPGCharacterCtrl>() != null)
        {
            GetComponent<MbRPGCharacterCtrl>().RotateTo(rot);
        }
        else
        {
            transform.rotation = rot;
        }
    }

    public bool IsEquiped()
    {
        return m_curEquipmentObj != null;
    }

    /// <summary>
    /// The light stick goes in the left hand and equipment in the right, so both can be held at
    /// once. m_isLightStickOn, not the mount point, decides whether another attach is attempted.
    /// </summary>
    public bool PutOnLightStick()
    {
        if (m_isLightStickOn)
        {
            return false;
        }

        //装备新装备
        Transform equipObj = MbResourceManager.Instance.InstantiateModel("Models01/Tools/MDL_Dianbang");

        if (equipObj != null)
        {
            MbCPlayer101MountPoint theMountPoint = gameObject.GetComponent<MbCPlayer101MountPoint>();
            if (theMountPoint)
            {
                theMountPoint.AttachItem(equipObj.gameObject, MbCPlayer101MountPoint.EMountPoint.EMP_LEFTHAND);
                m_isLightStickOn = true;
                return true;
            }
        }
        return false;
    }

    public bool PutOffLightStick()
    {
        if (!m_isLightStickOn)
        {
            return false;
        }

        MbCPlayer101MountPoint theMountPoint = gameObject.GetComponent<MbCPlayer101MountPoint>();
        if (theMountPoint)
        {
            //脱下装备
            GameObject detachItem = theMountPoint.DetachItem(MbCPlayer101MountPoint.EMountPoint.EMP_LEFTHAND);
            // The flag is cleared only when a left-hand item was actually detached; otherwise it
            // stays true and false is returned.
            if (detachItem != null)
            {
                MbResourceManager.Instance.DestroyModel(detachItem.transform);
                m_isLightStickOn = false;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 穿上装备
    /// 返回值表明穿脱装备是否成功
    /// </summary>
    public bool PutOnEquip(CItemTmpl equipTmpl)
    {
        //检查装备类型
        if (equipTmpl.Type != (int)CItemEnum.EItemType.EIT_EQUIPMENT)
        {
            // A template that is not equipment returns at once and leaves the current equipment
            // on.
            return false;
        }

        //脱下原有装备
        PutOffEquip();

        // The old item comes off before the readiness and load checks, so any false return from
        // here leaves the right hand empty. Example: if the resource manager is not ready, a worn
        // rod is removed, its MbFishingCtrl destroyed, and false returned.
        if (MbResourceManager.Instance.IsReady)
        {
            //装备新装备
            Transform equipObj = MbResourceManager.Instance.InstantiateModel(equipTmpl.ModelFile);

            if (equipObj != null)
            {
                MbCPlayer101MountPoint theMountPoint = gameObject.GetComponent<MbCPlayer101MountPoint>();
                if (theMountPoint)
                {
                    theMountPoint.AttachItem(equipObj.gameObject, MbCPlayer101MountPoint.EMountPoint.EMP_RIGHTHAND);
                    m_curEquipmentObj = equipObj.gameObject;
                    m_curEquipmentItem = equipTmpl;

                    //这里暂且实现钓鱼逻辑(如果装备的工具类型是钓鱼竿的话)
                    if (equipTmpl.Value1 == (int)CItemEnum.EEquipmentType.ET_FISH)
                    {
                        // Value1 holds the utility subtype. A rod gets an MbFishingCtrl anchored
                        // on the rod model, and PutOffEquip removes it by testing the stored
                        // template the same way.
                        MbFishingCtrl fishingCtrl = gameObject.AddComponent<MbFishingCtrl>();
                        fishingCtrl.FishingTool = m_curEquipmentObj;
                    }
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Detaches the right-hand item, destroys its model and then clears both equipment fields.
    /// Without a mount point component, the fields stay set. With nothing worn, it does nothing.
    /// </summary>
    public void PutOffEquip()
    {
        if (m_curEquipmentObj != null)
        {
            MbCPlayer101MountPoint theMountPoint = gameObject.GetComponent<MbCPlayer101MountPoint>();
            if (theMountPoint)
            {
                //脱下装备
                var detachItem = theMountPoint.DetachItem(MbCPlayer101MountPoint.EMountPoint.EMP_RIGHTHAND);
                MbResourceManager.Instance.DestroyModel(detachItem.transform);

                //如果脱下是钓鱼竿的话，将角色身上用于钓鱼的组件清理掉
                if (m_curEquipmentItem.Value1 == (int)CItemEnum.EEquipmentType.ET_FISH)
                {
                    MbFishingCtrl fishingCtrl = gameObject.GetComponent<MbFishingCtrl>();
                    if (fishingCtrl != null)
                    {
                        Object.Destroy(fishingCtrl);
                    }
                }
                m_curEquipmentObj = null;
                m_curEquipmentItem = null;
            }
        }
    }

    private bool isPlayed = false;
    /// <summary>
    /// 特效播放入口函数
    /// </summary>
    public void Msg_StartFootEffect()
    { 
        //限制声音用独立的flag判断
        if (!isPlayed)
        {
            // The flag turns true only when PlayEffect reports success. Repeated start calls
            // during playback do nothing, and a failed start is retried on the next call.
            isPlayed = MbEffectSystem.MInstance.PlayEffect(new List<Transform>() { transform }, (ushort)EEffectPosition.E_FOOTSTEP);
        }
    }

    /// <summary>
    /// 特效停止入口函数
    /// </summary>
    public void Msg_StopFootEffect()
    {
        // Stopping always clears the flag, so the next start plays the effect again.
        MbEffectSystem.MInstance.StopEffect(new List<Transform>() { transform }, (ushort)EEffectPosition.E_FOOTSTEP);
        isPlayed = false;
    }
}

/*
 * Sets up an NPC in the scene. Awake adds gravity components on planets, attaches an animator
 * state manager and tags the object. StartFSM must then be called with the server instance ID to
 * fetch the CNonplayer entity and build the CAINpcBase state machine; before that, Update, clicks
 * and talk requests do nothing. Update feeds the state machine a real-time delta each frame. A
 * talk request is forwarded to the AI and its callback is kept until OnTalkFinished fires it once.
 * The Msg_ methods set the animator speed parameter and playback speed, and the rotation.
 */
using System;
using GameLogic;
using System.Diagnostics;
using UnityEngine;
using BrivaNex.Utility;
using Debug = UnityEngine.Debug;
using USpeedUI.UWidgets;


/*
 * NPC基类，集成状态机，脚本接口，表基础数据
 */
public class MbNpcBase : MonoBehaviour
{
    /// <summary>
    /// NPC脚本创建完成回调
    /// </summary>
    public delegate void DeleCreateCompleted();
    
	/// <summary>
	/// 服务器Entity
	/// </summary>
	private CNonplayer m_nonplayer;

    /// <summary>
    /// Null until StartFSM and again after StopFSM; every caller checks it, so those calls are
    /// no-ops then.
    /// </summary>
    private CAINpcBase m_aiNpcBase;
    
    /// <summary>
    /// NPC表模型数据
    /// </summary>
    public CNonplayer Nonplayer
    {
        get { return m_nonplayer; }
        private set { m_nonplayer = value; }
    }

    /// <summary>
    /// NPC Template
    /// </summary>
    public CNpcTmpl NpcTmpl { get; private set; }

    /// <summary>
    /// NPC状态机
    /// </summary>
    private MbCharacterAnimatorStateMgr m_animatorStateMgr;

    public delegate void DeleNpcTalkFinished(UInt16 dialogID);
    /// <summary>
    /// Holds one callback only; a new StartTalk replaces it without invoking the old one.
    /// </summary>
    private DeleNpcTalkFinished m_curTalkFinished;

    /// <summary>
    /// Animator playback speeds used by the walk and run messages; the wait message resets playback
    /// to 1.
    /// </summary>
    public float m_walkAnimSpeed = 1.0f;
    public float m_runAnimSpeed = 1.5f;

    // Use this for initialization
    void Awake()
    {
        // Only on a planet, and only for components the prefab lacks, so components set up on the
        // prefab are kept.
        if (CSceneSystem.Instance.Position == CSceneSystem.EPosition.E_PLANET)
        {
            if (gameObject.GetComponent<MbGravity>() == null)
            {
                gameObject.AddComponent<MbGravity>();
            }
            if (gameObject.GetComponent<MbGravityCharacterCtrl>() == null)
            {
                gameObject.AddComponent<MbGravityCharacterCtrl>();
            }
        }

        Animator animator = gameObject.GetComponentInChildren<Animator>();
        if (animator != null)
        {
            // The state manager goes on the object holding the Animator, which may be a child of
            // this NPC.
            m_animatorStateMgr = NGUITools.AddMissingComponent<MbCharacterAnimatorStateMgr>(animator.gameObject);
        }

        tag = CTagDefine.TAG_Nonplayer;
    }

    /// <summary>
    /// A negative value means no time has been sampled yet.
    /// </summary>
    private float m_fLastUpdateTime = -1.0f;

	void Start()
	{
	}

    void OnEnable()
    {
        // Resampling on enable keeps the time spent disabled from arriving as one large delta.
        m_fLastUpdateTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the state machine advances even when
        // game time is scaled or paused. The first sample gives a delta of 0.
        float fPreUpdateTime = Time.realtimeSinceStartup;
        if (m_fLastUpdateTime < 0.0f)
        {
            m_fLastUpdateTime = fPreUpdateTime;
        }

        float deltaTime = fPreUpdateTime - m_fLastUpdateTime;
        m_fLastUpdateTime = fPreUpdateTime;

        UpdateFSM(deltaTime);
    }

    void OnClick()
    {
        if (m_aiNpcBase != null)
        {
            m_aiNpcBase.StartTalk();
        }
    }

    /// <summary>
    /// Returns false and leaves the stored callback unchanged when no state machine exists.
    /// </summary>
    public bool StartTalk(CNpcdialogTmpl dialog, DeleNpcTalkFinished callback)
    {
        if (m_aiNpcBase != null)
        {
            m_aiNpcBase.StartTalk(dialog);
            m_curTalkFinished = callback;
            return true;
        }
        return false;
    }

    public void OnTalkFinished(UInt16 dialogID)
    {
        if (m_curTalkFinished != null)
        {
            m_curTalkFinished(dialogID);
            m_curTalkFinished = null;
        }
    }

	/// <summary>
	/// 当前玩家与NPC的距离
	/// </summary>
	public float DistanceToMainPlayer()
	{
        // float.MaxValue when there is no main player, so any range check against it fails.
        if (TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer == null)
        {
            return float.MaxValue;
        }
        if (TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject == null)
        {
            return float.MaxValue;
        }
		Transform playerTransform = TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject.transform;
		return Vector3.Distance(playerTransform.position, transform.position);
	}
    
    /// <summary>
    /// 启动状态机，状态机需求服务端Entity数据，放在初始化函数外执行
    /// </summary>
	public void StartFSM(UInt64 instID)
	{
        // If the entity is unknown, nothing else is set up and the NPC keeps whatever state
        // machine it had.
        m_nonplayer = TalriTia.Utility.CSingleton<CNonplayerManager>.Instance.GetNonplayer(instID);
        if (m_nonplayer == null)
        {
            return;
        }

        NpcTmpl = m_nonplayer.Template;

        // 死物体是attached-buffer的方式碰撞检测
        if (m_nonplayer.Template.AIType == (byte)CNpcTable.NpcTypeDefine.E_INVALID && rigidbody != null)
        {
            // NPCs whose AIType is E_INVALID have their rigidbody made kinematic so physics does
            // not move them.
            rigidbody.isKinematic = true;
        }

        // A repeat call reuses the existing state machine, refreshing its owner and parameters
        // before setFSMStates.
        if (m_aiNpcBase == null)
        {
            m_aiNpcBase = new CAINpcBase();
        }
        if (m_aiNpcBase != null)
        {
            m_aiNpcBase.Owner = gameObject;
            m_aiNpcBase.FSMStateProcessParam.characterCtrl = gameObject.GetComponent<MbGravityCharacterCtrl>();
            m_aiNpcBase.FSMStateProcessParam.headLookCtrl = gameObject.GetComponent<HeadLookController>();
            // Only E_NORMAL NPCs are marked moveable.
            m_aiNpcBase.FSMStateProcessParam.moveable = m_nonplayer.Template.AIType == (byte)CNpcTable.NpcTypeDefine.E_NORMAL;
            m_aiNpcBase.FSMStateProcessParam.npcName = m_nonplayer.Template.Name;
            m_aiNpcBase.setFSMStates();
        }
	}
    
    /// <summary>    
    /// 状态机更新
    /// </summary>
    public void UpdateFSM(float deltaTime)
	{
        if (m_aiNpcBase != null)
        {
            m_aiNpcBase.update(deltaTime);
        }
    }

    /// <summary>
    /// 终止状态机
    /// </summary>
    public void StopFSM()
    {
        if (m_aiNpcBase != null)
        {
            // Dropping the reference stops updates; a later StartFSM builds a new state machine.
            m_aiNpcBase = null;
        }
    }

    /// <summary>
    /// 等待
    /// </summary>
    public void Msg_PlayAnimWait()
    {
        if (m_animatorStateMgr == null)
        {
            return;
        }

        // A speed value of 0 selects the idle blend, and playback speed goes back to normal.
        m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, 0);
        m_animatorStateMgr.StateMgr.currentAnimator.speed = 1.0f;
    }

    /// <summary>
    /// 走路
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

    /// <summary>
    /// 跑步
    /// </summary>
    public void Msg_PlayAnimRun(float runSpeed)
    {
        if (m_animatorStateMgr == null)
        {
            return;
        }

        m_animatorStateMgr.StateMgr.currentAnimator.SetFloat(m_animatorStateMgr.m_speedFloat, runSpeed);
        m_animatorStateMgr.StateMgr.currentAnimator.speed = m_runAnimSpeed;
    }
    
    /// <summary>
    /// Uses the gravity character controller's RotateTo when present; otherwise sets the transform
    /// rotation directly.
    /// </summary>
    public void Msg_RotateCharacter(Quaternion rot)
    {
        if (GetComponent<MbGravityCharacterCtrl>() != null)
        {
            GetComponent<MbGravityCharacterCtrl>().RotateTo(rot);
        }
        else
        {
            transform.rotation = rot;
        }
    }
}

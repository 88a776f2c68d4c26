/*
 * Drives a farmer character through a state machine built on CFSMManager. The farmer appears, goes
 * idle, then alternates between walking in a random direction and idling, and each state leaves
 * after more than ten seconds of accumulated frame time. setFSMStates builds the states and starts
 * the machine in the appear state, and update then forwards each frame's time to the manager.
 * Every state process shares one CFSMStateProcessParam, which gives the walk state its character
 * controller.
 */
using UnityEngine;
using TalriTia.Framework;

public class CAICFarmer001
{
	protected int m_iCurStateID = 0;
	private GameObject m_goOwner = null;
	
	protected CFSMManager m_fsmManager = new CFSMManager();
	
	/// <summary>
	/// One instance is handed to every state process, so filling m_mbGravityCharacterCtrl later
	/// reaches all of them.
	/// </summary>
	private CFSMStateProcessParam m_fsmStateProcessParam = new CFSMStateProcessParam();
	public GameObject Owner
	{
		get{ return m_goOwner; }
		set{ m_goOwner = value; }
	}
	public CFSMStateProcessParam FSMStateProcessParam
	{
		get{ return m_fsmStateProcessParam; }
	}
	
	public class CFSMStateProcessParam
	{
		public MbGravityCharacterCtrl m_mbGravityCharacterCtrl;
	}

	/// <summary>
	/// Static initializers run in declaration order, so the post-increments number the states 1
	/// (appear), 2 (idle), 3 (walk) and 4 (chat).
	/// </summary>
	private static byte m_fsmStateShift = 1;
	private static byte FSM_STATE_APPEAR = m_fsmStateShift++;
	private static byte FSM_STATE_IDLE = m_fsmStateShift++;
	private static byte FSM_STATE_WALK = m_fsmStateShift++;
	private static byte FSM_STATE_CHAT = m_fsmStateShift++;
	
	/// <summary>
	/// These input IDs reuse the numbers 1 to 4 but form a separate set: they are the keys of each
	/// state's transition table, not state IDs.
	/// </summary>
	private static byte FSM_INPUT_APPEAR = 1;
	private static byte FSM_INPUT_IDLE = 2;
	private static byte FSM_INPUT_WALK = 3;
	private static byte FSM_INPUT_CHAT = 4;
	
	public void update(float fDeltaTime)
	{
		if (m_fsmManager != null)
		{
			m_fsmManager.update(fDeltaTime);
		}
	}

	public void setFSMStates()
	{
		CFSMState fsmState = null;
		CFSMStateProcess sp = null;
		
		// Appear lists only the idle input, so idle is the only state it can move to.
		fsmState = new CFSMState(FSM_STATE_APPEAR, 1);
		fsmState.addTransition(FSM_INPUT_IDLE, FSM_STATE_IDLE);
		sp = new CFSMStateProcessAppear(m_fsmManager, m_fsmStateProcessParam);
		sp.Owner = m_goOwner;
		fsmState.addStateProcess(sp);
		m_fsmManager.addState(fsmState);
		
		fsmState = new CFSMState(FSM_STATE_IDLE, 2);
		fsmState.addTransition(FSM_INPUT_WALK, FSM_STATE_WALK);
		fsmState.addTransition(FSM_INPUT_CHAT, FSM_STATE_CHAT);
		sp = new CFSMStateProcessIdle(m_fsmManager, m_fsmStateProcessParam);
		sp.Owner = m_goOwner;
		fsmState.addStateProcess(sp);
		m_fsmManager.addState(fsmState);
		
		fsmState = new CFSMState(FSM_STATE_WALK, 2);
		fsmState.addTransition(FSM_INPUT_IDLE, FSM_STATE_IDLE);
		sp = new CFSMStateProcessWalk(m_fsmManager, m_fsmStateProcessParam);
		sp.Owner = m_goOwner;
		fsmState.addStateProcess(sp);
		m_fsmManager.addState(fsmState);
		
		fsmState = new CFSMState(FSM_STATE_CHAT, 1);
		fsmState.addTransition(FSM_INPUT_IDLE, FSM_STATE_IDLE);
		sp = new CFSMStateProcessChat(m_fsmManager, m_fsmStateProcessParam);
		sp.Owner = m_goOwner;
		fsmState.addStateProcess(sp);
		m_fsmManager.addState(fsmState);
		
		// Each process copies m_goOwner when it is created, so Owner must be set before this
		// method runs.
		m_fsmManager.setCurrentStateID(FSM_STATE_APPEAR);
	}
	
	public class CFSMStateProcessAppear : CFSMStateProcess
	{
		private CFSMStateProcessParam m_param;
		
		private float m_fDelayTime;

		public CFSMStateProcessAppear(CFSMManager fsmManager, CFSMStateProcessParam param)
			: base(fsmManager)
		{
			m_param = param;
		}

		public override void processIn()
		{
			Debug.Log("CFSMStateProcessAppear:processIn");
			m_fDelayTime = 0f;
		}
		
		public override void processInput(int iInputID)
		{
		}

		public override void processState(float fDeltaTime)
		{
			m_fDelayTime += fDeltaTime;
			// The wait is strictly more than ten seconds, and processIn resets the counter, so
			// each visit waits afresh.
			if (m_fDelayTime > 10f)
			{
				stateTransition(FSM_INPUT_IDLE);
			}
		}

		public override void processOut()
		{
			Debug.Log("CFSMStateProcessAppear:processOut");
		}
	}
	public class CFSMStateProcessIdle : CFSMStateProcess
	{
		private CFSMStateProcessParam m_param;
		
		private float m_fDelayTime;

		public CFSMStateProcessIdle(CFSMManager fsmManager, CFSMStateProcessParam param)
			: base(fsmManager)
		{
			m_param = param;
		}

		public override void processIn()
		{
			Debug.Log("CFSMStateProcessIdle:processIn");
			m_fDelayTime = 0f;
		}
		
		public override void processInput(int iInputID)
		{
		}

		public override void processState(float fDeltaTime)
		{
			m_fDelayTime += fDeltaTime;
			if (m_fDelayTime > 10f)
			{
				stateTransition(FSM_INPUT_WALK);
			}
		}

		public override void processOut()
		{
			Debug.Log("CFSMStateProcessIdle:processOut");
		}
	}
	
	public class CFSMStateProcessWalk : CFSMStateProcess
	{
		private CFSMStateProcessParam m_param;
		
		private float m_fDelayTime;
		private float m_delayX;
		private float m_delayY;
		float m_deltaAngle;
		
		public CFSMStateProcessWalk(CFSMManager fsmManager, CFSMStateProcessParam param)
			: base(fsmManager)
		{
			m_param = param;
		}
		
		public override void processIn()
		{
			Debug.Log("CFSMStateProcessWalk:processIn");
			m_fDelayTime = 0f;
			// Reads the shared controller, so m_mbGravityCharacterCtrl must be assigned before the
			// first walk begins.
			m_param.m_mbGravityCharacterCtrl.walkSpeed = 0.15f;
			m_param.m_mbGravityCharacterCtrl.StartMove(false);
			m_delayX = _Rand();
			m_delayY = _Rand();
			// For example, with x = 120 and y = -120, Atan2(120, -120) is 3π/4, which gives 135
			// degrees.
			m_deltaAngle = Mathf.Atan2(m_delayX, m_delayY) * Mathf.Rad2Deg;
		}
		
		public override void processInput(int iInputID)
		{
		}
		
		public override void processState(float fDeltaTime)
		{
			m_fDelayTime += fDeltaTime;
			if (m_fDelayTime > 10f)
			{
				stateTransition(FSM_INPUT_IDLE);
			}
			else
			{
				// The same direction and angle are passed every frame, so the farmer keeps one
				// heading for the whole walk.
				m_param.m_mbGravityCharacterCtrl.UpdateMove(m_delayX, m_delayY, m_deltaAngle);
			}
		}
		
		public override void processOut()
		{
			Debug.Log("CFSMStateProcessWalk:processOut");
			// Stopping here means the controller halts on every exit from walk, whatever caused
			// the transition.
			m_param.m_mbGravityCharacterCtrl.StopMove();
		}
		
		private int _Rand()
		{
			// The integer Range excludes its maximum, so the magnitude runs from 100 to 149.
			// Range(1, 3) yields 1 or 2, which makes the sign positive about half the time.
			int r = Random.Range(100, 150);
			if (Random.Range(1, 3) == 1)
			{
				return r;
			}
			return -r;
		}
	}
	
	public class CFSMStateProcessChat : CFSMStateProcess
	{
		private CFSMStateProcessParam m_param;
		
		private float m_fDelayTime;

		public CFSMStateProcessChat(CFSMManager fsmManager, CFSMStateProcessParam param)
			: base(fsmManager)
		{
			m_param = param;
		}

		public override void processIn()
		{
			Debug.Log("CFSMStateProcessChat:processIn");
			m_fDelayTime = 0f;
		}
		
		public override void processInput(int iInputID)
		{
		}

		public override void processState(float fDeltaTime)
		{
			m_fDelayTime += fDeltaTime;
			if (m_fDelayTime > 10f)
			{
				stateTransition(FSM_INPUT_IDLE);
			}
		}

		public override void processOut()
		{
			Debug.Log("CFSMStateProcessChat:processOut");
		}
	}
}

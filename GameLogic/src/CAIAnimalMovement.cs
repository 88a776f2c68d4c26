/*
 * Moves an animal at random with a CFSMManager of wait, walk, run and stop states. Each state can
 * switch to the other three. The walk, wait and run states time themselves with random durations:
 * wait leads to walk, walk leads back to wait, and run ends in wait or walk. Stop has no timer and
 * ends only on an outside input such as Resume. Owner and the shared parameter's characterCtrl
 * must be set before setFSMStates, and update must run every frame to drive the timers and
 * movement calls.
 */
using UnityEngine;

using TalriTia.Framework;

public class CAIAnimalMovement
{
	public class CFSMStateProcessParam	// 动物(动态)管理状态处理参数
	{
		/// <summary>
		/// May stay null: every state checks it before use, so the timers and transitions still run
		/// but nothing moves.
		/// </summary>
		public MbGravityCharacterCtrl characterCtrl = null;
	}
	
	/// <summary>
	/// Post-increment in text order gives WAIT 1, WALK 2, RUN 3 and STOP 4.
	/// </summary>
	private static byte				m_fsmStateShift = 1;
	public static byte		FSM_STATE_WAIT = m_fsmStateShift ++;
	public static byte		FSM_STATE_WALK = m_fsmStateShift ++;
	public static byte		FSM_STATE_RUN = m_fsmStateShift ++;
	public static byte		FSM_STATE_STOP = m_fsmStateShift ++;
	
	private static  byte	FSM_INPUT_WAIT = 1;
	private static  byte	FSM_INPUT_WALK = 2;
	private static  byte	FSM_INPUT_RUN = 3;
	private static  byte	FSM_INPUT_STOP = 4;
	
	// 状态管理类
	protected CFSMManager					m_fsmManager = new CFSMManager();
	
	private UnityEngine.GameObject m_ObjOwner ;

	private CFSMStateProcessParam			m_fsmStateProcessParam = new CFSMStateProcessParam();	// 状态参数

	public CFSMStateProcessParam			FSMStateProcessParam
	{
		get
		{
			return m_fsmStateProcessParam;
		}
	}


	/// <summary>
	/// setFSMStates copies this reference into each state process, so a later change here does not
	/// reach them.
	/// </summary>
	public UnityEngine.GameObject Owner
	{
		get{
			return m_ObjOwner;
		}
		set{
			m_ObjOwner = value;
		}
	}
	
	public void update (float fDeltaTime)
	{
		if ( m_fsmManager != null )
		{
			m_fsmManager.update(fDeltaTime);
		}
	}
	
	// 创建AI动物(动态）状态机
	public void							setFSMStates()
	{	
		// 待机
		CFSMState						state = null;
		// The second argument matches the three addTransition calls each state gets, one to each
		// of the other three states.
		state = new CFSMState( FSM_STATE_WAIT, 3 );

		state.addTransition( FSM_INPUT_WALK, FSM_STATE_WALK );	// 待机 -> 走路
		state.addTransition( FSM_INPUT_RUN, FSM_STATE_RUN );	// 待机 -> 跑步
		state.addTransition( FSM_INPUT_STOP, FSM_STATE_STOP );	// 待机 -> 停滞
		
		// 添加动物FSM状态机的待机状态
		CFSMStateProcessWait				processWait = new CFSMStateProcessWait( m_fsmManager, m_fsmStateProcessParam );
		processWait.Owner = m_ObjOwner;
		state.addStateProcess( processWait );
		
		m_fsmManager.addState( state );
		
		
		// 走路
		state = new CFSMState( FSM_STATE_WALK, 3 );
		
		state.addTransition( FSM_INPUT_WAIT, FSM_STATE_WAIT );	// 走路 -> 待机
		state.addTransition( FSM_INPUT_RUN, FSM_STATE_RUN );	// 走路 -> 跑步
		state.addTransition( FSM_INPUT_STOP, FSM_STATE_STOP );	// 走路 -> 停滞
		
		// 添加动物FSM状态机的走路状态
		CFSMStateProcessWalk				processWalk = new CFSMStateProcessWalk( m_fsmManager, m_fsmStateProcessParam );
		processWalk.Owner = m_ObjOwner;
		state.addStateProcess( processWalk );
		
		m_fsmManager.addState( state );
		
		
		// 跑步
		state = new CFSMState( FSM_STATE_RUN, 3 );
		
		state.addTransition( FSM_INPUT_WAIT, FSM_STATE_WAIT );	// 跑步 -> 待机
		state.addTransition( FSM_INPUT_WALK, FSM_STATE_WALK );	// 跑步 -> 走路
		state.addTransition( FSM_INPUT_STOP, FSM_STATE_STOP );	// 跑步 -> 停滞
		
		// 添加动物FSM状态机的跑步状态
		CFSMStateProcessRun					processRun = new CFSMStateProcessRun( m_fsmManager, m_fsmStateProcessParam );
		processRun.Owner = m_ObjOwner;
		state.addStateProcess( processRun );
		
		m_fsmManager.addState( state );
		
		// 停滞
		state = new CFSMState( FSM_STATE_STOP, 3 );
		
		state.addTransition( FSM_INPUT_WAIT, FSM_STATE_WAIT );	// 停滞 -> 待机
		state.addTransition( FSM_INPUT_WALK, FSM_STATE_WALK );	// 停滞 -> 走路
		state.addTransition( FSM_INPUT_RUN, FSM_STATE_RUN );	// 停滞 -> 跑步
		
		// 添加动物FSM状态机的跑步状态
		CFSMStateProcessStop				processStop = new CFSMStateProcessStop( m_fsmManager, m_fsmStateProcessParam );
		processStop.Owner = m_ObjOwner;
		state.addStateProcess( processStop );
		
		m_fsmManager.addState( state );
		
		// 运动状态初始为待机状态
		m_fsmManager.setCurrentStateID( FSM_STATE_WAIT );
	}

	/// <summary>
	/// 动物状态恢复待机
	/// </summary>
	public void Resume()
	{
		if ( m_fsmManager != null )
		{
			// The value passed is 1, the same number as FSM_INPUT_WAIT, which the walk, run and
			// stop states map to wait.
			m_fsmManager.stateTransition( FSM_STATE_WAIT );
		}
	}
	/// <summary>
	/// 动物状态停止
	/// </summary>
	public void Stop()
	{
		if ( m_fsmManager != null )
		{
			// Walk, run and wait all map this input to stop, and stop stays put until another
			// input arrives.
			m_fsmManager.stateTransition( FSM_INPUT_STOP );
		}
	}

//////////////////////////////////////////////////////////////////////////
// 状态处理类
//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AI动物log类
	/// </summary>
	private class CAILog
	{
		private static bool						m_aiLog = false;
		
		public static void						Log( string log )
		{
			if ( m_aiLog )
			{
				BrivaNex.Utility.CDebugOut.Log( log );
			}
		}
	}
	
	/// <summary>
	/// 动物待机状态
	/// </summary>
	public class CFSMStateProcessWait : CFSMStateProcess
	{
		/// <summary>
		/// The m_param.
		/// </summary>
		private CFSMStateProcessParam			m_param;
		private float							m_fDelayTime;		// 延时
		/// <summary>
		/// The 待机时间.
		/// </summary>
		
		private float m_fWaitTime = 5.0f;
		public CFSMStateProcessWait( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		
		public override void processIn()
		{
			m_fDelayTime = 0.0f;
			
			CAILog.Log( "进入待机阶段" );

			// A fresh idle time between 6 and 10 seconds is drawn on every entry, so the 5.0
			// default is always replaced before use.
			m_fWaitTime = UnityEngine.Random.Range(6.0f, 10.0f);
		}
		
		public override void processInput( int iInputID )
		{
			
		}
		
		public override void processState( float fDeltaTime )
		{
			m_fDelayTime += fDeltaTime;

			// Strictly greater, so the switch happens on the first frame after the wait time has
			// passed.
			if (m_fDelayTime > m_fWaitTime )
			{
				// 切换为走动
				stateTransition( FSM_INPUT_WALK );
			
			}
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开待机阶段" );
		}
	}
	/// <summary>
	/// 走路状态
	/// </summary>
	public class CFSMStateProcessWalk : CFSMStateProcess
	{
		
		private CFSMStateProcessParam			m_param;			// 走路
		
		private float							m_fDelayTime;		// 延时
		private float							m_walkAngle;		// 走路方向
		
		private float m_walkAngleX;
		private float m_walkAngleY;
		private float m_walkTime = 1.0f;
		public CFSMStateProcessWalk( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		public override void processIn()
		{
			m_fDelayTime = 0.0f;
			
			CAILog.Log( "进入走路阶段" );

			// Duration and direction values are drawn once per entry and stay fixed for the whole
			// walk.
			m_walkTime = UnityEngine.Random.Range(3.0f, 4.0f);
			
			m_walkAngle = UnityEngine.Random.Range(0.0f,360.0f);

			m_walkAngleX = UnityEngine.Random.Range(-10.0f,10.0f);
			
			m_walkAngleY = UnityEngine.Random.Range(-10.0f,10.0f);
			if(m_param.characterCtrl != null)
			{
			m_param.characterCtrl.walkSpeed = 0.3f;
				// Walking sets walkSpeed and passes true to StartMove; running sets runSpeed and
				// passes false.
				m_param.characterCtrl.StartMove(true);
			}
		}
		
		public override void processInput( int iInputID )
		{
			
		}
		
		public override void processState( float fDeltaTime )
		{
			m_fDelayTime += fDeltaTime;

			if (m_fDelayTime > m_walkTime )
			{
				// 切换为待机
				stateTransition( FSM_INPUT_WAIT );
			}
			else
			{
				if (m_param.characterCtrl != null)
				{
					// Called every frame with the same three values chosen in processIn, so the
					// heading does not change during one walk.
					m_param.characterCtrl.UpdateMove(m_walkAngleX, m_walkAngleY, m_walkAngle);
				}
			}
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开走路阶段" );

			if(m_param.characterCtrl != null)
			{
				// Stops movement on any exit, including a switch forced by Stop.
				m_param.characterCtrl.StopMove();
			}
		}
	}
	
	/// <summary>
	/// 动物跑步状态
	/// </summary>
	public class CFSMStateProcessRun : CFSMStateProcess
	{
		private CFSMStateProcessParam			m_param;			// 跑步
		
		private float							m_fDelayTime;		// 延时
		private float							m_runAngle;			// 跑步方向

		private float m_runAngleX;
		private float m_runAngleY;
		private float m_runTime = 1.0f;
		
		public CFSMStateProcessRun( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}

		public override void processIn()
		{
			m_fDelayTime = 0.0f;
			
			CAILog.Log( "进入跑步阶段" );

			// Runs are shorter than walks, lasting 2 to 2.5 seconds.
			m_runTime = UnityEngine.Random.Range(2.0f,2.5f);
			
			m_runAngle = UnityEngine.Random.Range(0.0f,360.0f);

			m_runAngleX = UnityEngine.Random.Range(-10.0f,10.0f);

			m_runAngleY = UnityEngine.Random.Range(-10.0f,10.0f);
			if(m_param.characterCtrl != null)
			{
				m_param.characterCtrl.runSpeed = 1.1f;
				m_param.characterCtrl.StartMove(false);
			}
		}

		public override void processInput( int iInputID )
		{

		}

		public override void processState( float fDeltaTime )
		{
			m_fDelayTime += fDeltaTime;
			
			if ( m_fDelayTime > m_runTime)	// 跑步结束
			{
				// The integer overload excludes the upper bound, giving 0 to 4; only 4 is above 3,
				// so a run ends in a walk one time in five and in waiting otherwise.
				int percent = UnityEngine.Random.Range(0,5);
				if(percent > 3)
				{
				stateTransition(FSM_INPUT_WALK);
				}else{
					stateTransition( FSM_INPUT_WAIT );
				}
				
			}
			else
			{
				if(m_param.characterCtrl != null)
				{
					m_param.characterCtrl.UpdateMove(m_runAngleX,m_runAngleY,m_runAngle);
				}
			}
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开跑步阶段" );

			if(m_param.characterCtrl != null)
			{
				m_param.characterCtrl.StopMove();
			}
		}
	}
	/// <summary>
	/// 动物停滞状态
	/// </summary>
	public class CFSMStateProcessStop : CFSMStateProcess
	{
		private CFSMStateProcessParam			m_param;			// 停滞
		
		private float							m_fDelayTime;		// 延时
		public CFSMStateProcessStop( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		public override void processIn()
		{
			m_fDelayTime = 0.0f;
			
			CAILog.Log( "进入停滞阶段" );
			// 停止移动
			if(m_param.characterCtrl != null)
			{
				// Halts any movement left over, because the previous state's processOut may not
				// have stopped it.
				m_param.characterCtrl.StopMove();
			}
		}
		
		public override void processInput( int iInputID )
		{
			
		} 
		
		public override void processState( float fDeltaTime )
		{
			// Accumulated but never compared, so this state has no timed exit.
			m_fDelayTime += fDeltaTime;
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开停滞阶段" );
		}
	}
}

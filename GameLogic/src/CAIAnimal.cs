/*
 * Drives a farm animal through a repeating cycle of hungry, growing, mature and harvestable
 * states, using a CFSMManager whose four state processes all share one CFSMStateProcessParam. The
 * caller sets Owner and FSMStateProcessParam.AnimalTmpl and StartTime, then calls setFSMStates,
 * which builds the cycle and picks the starting state from how much server time has passed since
 * StartTime. After that, update advances the current state each frame. Growing and mature move on
 * by themselves once enough seconds add up, while hungry and harvest wait for FeedAnimal and
 * Harvest. Leftover seconds pass from one state to the next through DelayTimeInit.
 */
using UnityEngine;
using System;

using TalriTia.Framework;
using GameLogic;

/*
 * 动物状态机：
 *	饥饿阶段（喂食之后切换到成长阶段）
 *	成长阶段（时间到了切换到成熟阶段）
 *	成熟阶段（时间到了切换到收获阶段）
 *	收获阶段（点击收获之后切换到饥饿阶段）
*/

/// <summary>
/// 动物状态处理类接口
/// 动物AI类
/// </summary>
public class CAIAnimal
{	// 状态处理类接口
	/// <summary>
	/// A single instance is handed to all four state processes, so a value written by one state's
	/// processOut is what the next state's processIn reads.
	/// </summary>
	public class CFSMStateProcessParam	// 动物管理状态处理参数
	{
		public CCreatureTmpl			AnimalTmpl;			// 动物模板
		
		/// <summary>
		/// Elapsed time is measured from here against CServerTime; DateTime.MinValue means the
		/// animal has not started and restores into the hungry state.
		/// </summary>
		public DateTime					StartTime;			// 开始时间
		
		public int						HavestCnt;			// 收获个数
		
		/// <summary>
		/// Multiplies the grow and mature thresholds rather than dividing them: with GrownTime 60,
		/// a value of 0.5 makes growing end after 30 accumulated seconds.
		/// </summary>
		public float					acceleration = 1.0f;	// 加速倍数
		
		/// <summary>
		/// Seconds already spent in the state about to be entered. setFSMStates, FeedAnimal,
		/// Harvest and the Grown, Mature and Harvest processOut methods write it; the Grown, Mature
		/// and Harvest processIn methods read it.
		/// </summary>
		private float m_delayTimeInit;
		
		// 延时处理
		public float DelayTimeInit
		{
			get
			{
				return m_delayTimeInit;
			}
			set
			{
				m_delayTimeInit = value;
			}
		}
	}
	
	/// <summary>
	/// Static initializers run in text order, so the post-increments give HUNGRY 1, GROWN 2, MATURE
	/// 3 and HARVEST 4.
	/// </summary>
	private static byte				m_fsmStateShift = 1;
	// 饥饿阶段
	public static byte		FSM_STATE_HUNGRY = m_fsmStateShift ++;
	// 成长阶段
	public static byte		FSM_STATE_GROWN = m_fsmStateShift ++;
	// 成熟阶段
	public static byte		FSM_STATE_MATURE = m_fsmStateShift ++;
	// 收获阶段
	public static byte		FSM_STATE_HARVEST = m_fsmStateShift ++;

	/// <summary>
	/// Input ids are a separate set from state ids; addTransition maps an input to the target state
	/// of the current state.
	/// </summary>
	private static  byte	FSM_INPUT_HUNGRY = 1;
	// 成长
	private static  byte	FSM_INPUT_GROWN = 2;
	// 成熟
	private static  byte	FSM_INPUT_MATURE = 3;
	// 收获
	private static  byte	FSM_INPUT_HARVEST = 4;
	
	// 状态管理类
	protected CFSMManager						m_fsmManager = new CFSMManager();

	private CFSMStateProcessParam				m_fsmStateProcessParam = new CFSMStateProcessParam();	// 状态参数



	public CFSMStateProcessParam				FSMStateProcessParam
	{
		get
		{
			return m_fsmStateProcessParam;
		}
	}
	/// <summary>
	/// 动物AI宿主gameobject
	/// </summary>
	public GameObject							Owner { get; set; }

	/// <summary>
	/// Forwards the frame time to the manager, which runs processState of the current state, so
	/// timed transitions only happen while this is called.
	/// </summary>
	public void update (float fDeltaTime)
	{
		if ( m_fsmManager != null )
		{
			m_fsmManager.update(fDeltaTime);
		}
	}
	
	// 创建AI动物状态机
	public void							setFSMStates()
	{	// 饥饿阶段
		CFSMState						state = null;
		// Owner and AnimalTmpl must be set before this call: Owner is copied into each process
		// here, and AnimalTmpl is read further down. The second constructor argument matches the
		// single addTransition made for each state.
		state = new CFSMState( FSM_STATE_HUNGRY, 1 );
		
		// Each state has exactly one way out, which closes the loop hungry, growing, mature,
		// harvest, hungry.
		state.addTransition( FSM_INPUT_GROWN, FSM_STATE_GROWN );				// 饥饿阶段 -> 成长阶段

		// 添加动物FSM状态机的状态
		CFSMStateProcessHungry				processOut = new CFSMStateProcessHungry( m_fsmManager, m_fsmStateProcessParam );
		processOut.Owner = Owner;
		state.addStateProcess( processOut );

		m_fsmManager.addState( state );

		// 成长阶段
		state = new CFSMState( FSM_STATE_GROWN, 1 );
		
		state.addTransition( FSM_INPUT_MATURE, FSM_STATE_MATURE );				// 成长阶段 -> 成熟阶段
		// 添加动物FSM状态机的状态
		CFSMStateProcessGrown				processGgrown = new CFSMStateProcessGrown( m_fsmManager, m_fsmStateProcessParam );
		processGgrown.Owner = Owner;
		state.addStateProcess( processGgrown );
		
		m_fsmManager.addState( state );
		
		// 成熟阶段
		state = new CFSMState( FSM_STATE_MATURE, 1 );
		
		state.addTransition( FSM_INPUT_HARVEST, FSM_STATE_HARVEST );			// 成熟阶段 -> 收获阶段
		// 添加动物FSM状态机的状态
		CFSMStateProcessMature				processMature = new CFSMStateProcessMature( m_fsmManager, m_fsmStateProcessParam );
		processMature.Owner = Owner;
		state.addStateProcess( processMature );
		
		m_fsmManager.addState( state );
		
		// 收获阶段
		state = new CFSMState( FSM_STATE_HARVEST, 1 );
		
		state.addTransition( FSM_INPUT_HUNGRY, FSM_STATE_HUNGRY );				// 收获阶段 -> 饥饿阶段
		// 添加动物FSM状态机的状态
		CFSMStateProcessHarvest				processHarvest = new CFSMStateProcessHarvest( m_fsmManager, m_fsmStateProcessParam );
		processHarvest.Owner = Owner;
		state.addStateProcess( processHarvest );
		
		m_fsmManager.addState( state );
		
		// 初始化状态
		DateTime							curTime = CServerTime.Now();
		// Whole elapsed seconds since the start time, measured on the server clock rather than the
		// local clock.
		TimeSpan							plantPassTime = curTime - m_fsmStateProcessParam.StartTime;
		float								passSeconds = ( float )( plantPassTime.TotalSeconds );
		
		float								Grown = m_fsmStateProcessParam.AnimalTmpl.GrownTime;
		float								Fruit = m_fsmStateProcessParam.AnimalTmpl.FruitTime;
		float								Mature = m_fsmStateProcessParam.AnimalTmpl.MatureTime;
		// Checked before the time branches because, with no start, passSeconds is huge and would
		// otherwise land in harvest.
		if (m_fsmStateProcessParam.StartTime == DateTime.MinValue)
		{
			m_fsmManager.setCurrentStateID( FSM_STATE_HUNGRY );
		}
		else if ( passSeconds < Grown )
		{
			// Example: GrownTime 60 and 25 seconds passed gives growing with 25 seconds already
			// counted, leaving 35 to go.
			m_fsmStateProcessParam.DelayTimeInit = passSeconds;
			
			m_fsmManager.setCurrentStateID( FSM_STATE_GROWN );
		}
		else if ( passSeconds < Grown + Fruit + Mature)
		{
			// The mature span covers both FruitTime and MatureTime. Example: Grown 60, Fruit 30,
			// Mature 30 and 100 seconds passed gives mature with 40 already counted, leaving 20.
			m_fsmStateProcessParam.DelayTimeInit = passSeconds - Grown;
			
			m_fsmManager.setCurrentStateID( FSM_STATE_MATURE );
		}
		else
		{
			// With the same numbers and 150 seconds passed, harvest starts with 30 seconds
			// counted; this value only feeds the harvest state's own counter.
			m_fsmStateProcessParam.DelayTimeInit = ( passSeconds - Grown - Fruit - Mature);
			
			m_fsmManager.setCurrentStateID( FSM_STATE_HARVEST );
		}
		
	}

	/// <summary>
	/// 该动物成熟是否可以收获
	/// </summary>
	/// <returns><c>true</c>, if harvest was caned, <c>false</c> otherwise.</returns>
	public bool CanHarvest()
	{
		if ( m_fsmManager == null )
		{
			return false;
		}
		else
		{
			// True only while the current state is harvest.
			if ( m_fsmManager.getCurrentStateID() == FSM_STATE_HARVEST )
			{
				return true;
			}
		}
		return false;
		
	}

	/// <summary>
	/// 喂食动物，进入成长阶段
	/// </summary>
	public void			FeedAnimal()
	{
		if ( m_fsmManager == null )
		{
			return;
		}
		// Cleared because the growing state's processIn starts its counter from this value, so a
		// fed animal grows for the full time.
		m_fsmStateProcessParam.DelayTimeInit = 0.0f;
		
		// Only the hungry state maps this input, so in the other states the table has no target
		// for it.
		m_fsmManager.stateTransition( FSM_INPUT_GROWN );
	}
	/// <summary>
	/// 收获
	/// </summary>
	public void Harvest()
	{
		if ( m_fsmManager == null )
		{
			return;
		}
		// Cleared so a fresh cycle does not inherit seconds; the harvest state's processOut clears
		// it as well.
		m_fsmStateProcessParam.DelayTimeInit = 0.0f;
		
		// Only the harvest state maps this input, which returns the animal to hungry.
		m_fsmManager.stateTransition( FSM_INPUT_HUNGRY );
	}

//////////////////////////////////////////////////////////////////////////
// 状态处理类
//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AI动物log类
	/// </summary>
	private class CAILog
	{
		/// <summary>
		/// Off, so every Log call in this class is skipped; set to true to see state entry and exit
		/// messages.
		/// </summary>
		private static bool						m_aiLog = false;
		
		public static void						Log( string log )
		{
			if ( m_aiLog )
			{
				BrivaNex.Utility.CDebugOut.Log( log );
			}
		}
	}
	
	// 饥饿阶段
	/// <summary>
	/// 饥饿阶段
	/// </summary>
	public class CFSMStateProcessHungry : CFSMStateProcess
	{
		private CFSMStateProcessParam			m_param;			// 饥饿

		
		private float							m_fDelayTime;		// 延时

		/// <summary>
		/// 饥饿图标
		/// </summary>
		private MbBillboardObject				m_objTopFlag;

		public CFSMStateProcessHungry( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		public override void processIn()
		{
			m_fDelayTime = 0.0f;

			CAILog.Log( "进入饥饿阶段" );

			// 动物外形切换
			if (!string.IsNullOrEmpty(m_param.AnimalTmpl.ModelFile))
			{
				// Owner must carry an MbAnimal component whenever ModelFile is not empty.
				Owner.GetComponent<MbAnimal>().ChangeModel(m_param.AnimalTmpl.ModelFile);
			}
			
			// 添加shangtoubillboard
			m_objTopFlag = MbBillboardObject.AddBillboardObject(Owner.transform, 1.2f);
			if (m_objTopFlag != null)
			{
				m_objTopFlag.Width = 0.3f;
				m_objTopFlag.Height = 0.4f;
			
				m_objTopFlag.TexturePath = CPrefabFile.MTX_AnimalHungry;
			}
		}
		
		public override void processInput( int iInputID )
		{
			
		} 
		
		public override void processState( float fDeltaTime )
		{
			// Counts time but never triggers a transition; only FeedAnimal leaves this state.
			m_fDelayTime += fDeltaTime;
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开饥饿阶段" );
			if (m_objTopFlag != null)
			{
				// Removes the icon made in processIn so it does not stay over the growing animal.
				GameObject.DestroyImmediate(m_objTopFlag.gameObject);
			}
		}
	}
	
	// 成长阶段
	/// <summary>
	/// 成长阶段
	/// </summary>
	public class CFSMStateProcessGrown : CFSMStateProcess
	{
		private CFSMStateProcessParam			m_param;			// 成长阶段
		
		private float							m_fDelayTime;		// 延时
		
		public CFSMStateProcessGrown( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		public override void processIn()
		{

			// Starts from the carried value: zero after FeedAnimal, or the restored elapsed
			// seconds from setFSMStates.
			m_fDelayTime = m_param.DelayTimeInit;

			CAILog.Log( "进入成长阶段" );
			
			// 动物外形切换
			if (!string.IsNullOrEmpty(m_param.AnimalTmpl.ModelFile))
			{
				Owner.GetComponent<MbAnimal>().ChangeModel(m_param.AnimalTmpl.ModelFile);
			}
		}
		
		public override void processInput( int iInputID )
		{
			
		}
		
		public override void processState( float fDeltaTime )
		{
			m_fDelayTime += fDeltaTime;
			
			// Example: GrownTime 60 with acceleration 1 switches on the first frame that pushes
			// the counter to 60 or more.
			if ( m_fDelayTime >= m_param.AnimalTmpl.GrownTime * m_param.acceleration)
			{
				// 成长成功
				stateTransition( FSM_INPUT_MATURE );
			}
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开成长阶段" );

			// Passes the overshoot on: a counter of 60.4 against a threshold of 60 carries 0.4
			// seconds into the mature state.
			m_param.DelayTimeInit = m_fDelayTime - m_param.AnimalTmpl.GrownTime * m_param.acceleration;
		}
	}
	
	// 成熟阶段
	/// <summary>
	/// 成熟阶段
	/// </summary>
	public class CFSMStateProcessMature : CFSMStateProcess
	{
		private CFSMStateProcessParam			m_param;			// 成熟阶段
		
		private float							m_fDelayTime;		// 延时
		
		public CFSMStateProcessMature( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		public override void processIn()
		{
			
			m_fDelayTime = m_param.DelayTimeInit;
			
			CAILog.Log( "进入成熟阶段" );

			// 动物外形切换
			if (!string.IsNullOrEmpty(m_param.AnimalTmpl.ModelFile2))
			{
				// The mature and harvest states use ModelFile2, and the earlier states use
				// ModelFile.
				Owner.GetComponent<MbAnimal>().ChangeModel(m_param.AnimalTmpl.ModelFile2);
			}
		}
		
		public override void processInput( int iInputID )
		{

		}
		
		public override void processState( float fDeltaTime )
		{
			m_fDelayTime += fDeltaTime;
			
			// Threshold is (MatureTime + FruitTime) * acceleration; with 30 and 30 at 1.0 it is 60
			// seconds.
			if ( m_fDelayTime >= (m_param.AnimalTmpl.MatureTime + m_param.AnimalTmpl.FruitTime) * m_param.acceleration)
			{
				// 成熟完成，可以收获
				stateTransition( FSM_INPUT_HARVEST );
			}
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开成熟阶段" );
			
			// Overshoot beyond the mature threshold becomes the harvest state's starting counter.
			m_param.DelayTimeInit = m_fDelayTime - (m_param.AnimalTmpl.MatureTime + m_param.AnimalTmpl.FruitTime) * m_param.acceleration;
		}
	}
	
	// 收获阶段
	/// <summary>
	/// 收获阶段
	/// </summary>
	public class CFSMStateProcessHarvest : CFSMStateProcess
	{
		private CFSMStateProcessParam			m_param;			// 收获阶段
		
		private float							m_fDelayTime;		// 延时

		private MbBillboardObject m_objTopFlag;

		public CFSMStateProcessHarvest( CFSMManager fsmManager, CFSMStateProcessParam param ) : base( fsmManager )
		{
			m_param = param;
		}
		public override void processIn()
		{
			
			m_fDelayTime = m_param.DelayTimeInit;
			
			CAILog.Log( "进入收获阶段" );

			// 动物外形切换
			if (!string.IsNullOrEmpty(m_param.AnimalTmpl.ModelFile2))
			{
				Owner.GetComponent<MbAnimal>().ChangeModel(m_param.AnimalTmpl.ModelFile2);
			}
			// Called whether or not ModelFile2 is set, so Owner always needs an MbAnimal component
			// here.
			Owner.GetComponent<MbAnimal>().EnterHavest();
			// 添加topbillboard
			m_objTopFlag = MbBillboardObject.AddBillboardObject(Owner.transform, 1.2f);
			if (m_objTopFlag != null)
			{
				m_objTopFlag.Width = 0.3f;
				m_objTopFlag.Height = 0.4f;
				
				m_objTopFlag.TexturePath = CPrefabFile.MTX_AnimalHarvest;
			}
		}
		
		public override void processInput( int iInputID )
		{
			
		}
		
		public override void processState( float fDeltaTime )
		{
			// No threshold: the animal waits here until Harvest sends the hungry input.
			m_fDelayTime += fDeltaTime;
		}
		
		public override void processOut()
		{
			CAILog.Log( "离开收获阶段" );
			
			// Leaves nothing carried into the hungry state and the next feed.
			m_param.DelayTimeInit = 0.0f;

			if (m_objTopFlag != null)
			{
				GameObject.DestroyImmediate(m_objTopFlag.gameObject);
			}
		}
	}
}

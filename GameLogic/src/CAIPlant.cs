/*
 * Drives a plant's life cycle as a finite-state machine of timed stages: growing, fruiting,
 * maturing, then waiting to be harvested. setFSMStates registers the stage processes with a
 * CFSMManager and picks the starting stage from server time elapsed since StartTime. update
 * forwards frame time to the manager. Every stage process shares one CFSMStateProcessParam; each
 * process's processOut writes the seconds left over past its stage length into DelayTimeInit, and
 * the next processIn seeds its timer from that value. HarvestFruits sends the harvest stage back
 * to growing or fruiting depending on the template category.
 */
using System;
using System.Collections.Generic;
using TalriTia.Framework;
using BrivaNex.Utility;
using UnityEngine;
using PTBuf;
using GameLogic;


public class CAIPlant
{
    /// <summary>
    /// Mutable data shared by reference between CAIPlant and every stage process, so a change made
    /// by one process is seen by the next.
    /// </summary>
    public class CFSMStateProcessParam
    {
        public CCreatureTmpl PlantTmpl;                 //作物对象
        public DateTime StartTime;                      //开始时间
        /// <summary>
        /// Any value above zero makes setFSMStates start the cycle at the fruit stage instead of
        /// the grown stage, for plants of the E_CREATURE_CATE_PLANT category.
        /// </summary>
        public int HavestCnt;                           //收获次数
        private float m_delayTimeInit = 0;              //延时启动秒数
        /// <summary>
        /// Seconds already spent in the stage being entered. It is set by setFSMStates, by a
        /// leaving process's processOut, or by _pickFruits, and it is read once by the next
        /// processIn.
        /// </summary>
        public float DelayTimeInit
        {
            get { return m_delayTimeInit; }
            set { m_delayTimeInit = value; }
        }
        /// <summary>
        /// Multiplies each stage length checked in processState, so 2.0 doubles a stage and 0.5
        /// halves it. setFSMStates does not apply it when placing the plant by elapsed time.
        /// </summary>
        public float acceleration = 1.0f;               //加速率
    }

    /// <summary>
    /// Static initializers run in textual order, so the counter hands out GROWN=1, FRUIT=2,
    /// MATURE=3, HARVEST=4 and FALLEN=5.
    /// </summary>
    private static byte m_fsmStateShift = 1;			//fsm中用于规定状态ID起始值
    //状态ID
    public static byte FSM_STATE_GROWN = m_fsmStateShift++;   //成长
    public static byte FSM_STATE_FRUIT = m_fsmStateShift++;   //结果
    public static byte FSM_STATE_MATURE = m_fsmStateShift++;  //成熟
    public static byte FSM_STATE_HARVEST = m_fsmStateShift++; //收获
    public static byte FSM_STATE_FALLEN = m_fsmStateShift++;  //掉落

    //输入ID
    private static byte FSM_INPUT_GROWN = (byte)1;		//时间累计
    private static byte FSM_INPUT_FRUIT = (byte)2;		//时间累计
    private static byte FSM_INPUT_MATURE = (byte)3;		//时间累计
    private static byte FSM_INPUT_HARVEST = (byte)4;		//收获
    private static byte FSM_INPUT_FALLEN = (byte)5;		//掉落

    // owner
    private GameObject m_ObjOwner;

    // fsm manager
    protected CFSMManager m_fsmManager = new CFSMManager();
    public CFSMStateProcessParam FSMStateProcessParam
    {
        get { return m_fsmStateProcessParam; }
    }
    /// <summary>
    /// The single instance passed to every process constructor in setFSMStates.
    /// </summary>
    CFSMStateProcessParam m_fsmStateProcessParam = new CFSMStateProcessParam();
    public GameObject Owner
    {
        get { return m_ObjOwner; }
        set { m_ObjOwner = value; }
    }

    /// <summary>
    /// Advances the current stage's timer by fDeltaTime seconds through the manager.
    /// </summary>
    public void update(float fDeltaTime)
    {
        if (m_fsmManager != null)
        {
            m_fsmManager.update(fDeltaTime);
        }
    }

    /// <summary>
    /// Does nothing unless PlantTmpl is set. Owner and StartTime should be assigned first, because
    /// each process copies Owner when it is built here and StartTime decides the starting stage.
    /// </summary>
    public void setFSMStates()
    {
        if (m_fsmStateProcessParam.PlantTmpl == null)
        {
            return;
        }
        CFSMState state = null;

        state = new CFSMState(FSM_STATE_GROWN, 1);
        state.addTransition(FSM_INPUT_FRUIT, FSM_STATE_FRUIT);
        CFSMStateProcessGrown stateFruit = new CFSMStateProcessGrown(m_fsmManager, m_fsmStateProcessParam);
        // The process keeps its own reference, so assigning CAIPlant.Owner after this call does
        // not reach it.
        stateFruit.Owner = this.m_ObjOwner;
        state.addStateProcess(stateFruit);
        m_fsmManager.addState(state);

        state = new CFSMState(FSM_STATE_FRUIT, 1);
        state.addTransition(FSM_INPUT_MATURE, FSM_STATE_MATURE);
        CFSMStateProcessFruit stateMature = new CFSMStateProcessFruit(m_fsmManager, m_fsmStateProcessParam);
        stateMature.Owner = this.m_ObjOwner;
        state.addStateProcess(stateMature);
        m_fsmManager.addState(state);

        state = new CFSMState(FSM_STATE_MATURE, 1);
        state.addTransition(FSM_INPUT_HARVEST, FSM_STATE_HARVEST);
        CFSMStateProcessMature stateHarvest = new CFSMStateProcessMature(m_fsmManager, m_fsmStateProcessParam);
        stateHarvest.Owner = this.m_ObjOwner;
        state.addStateProcess(stateHarvest);
        m_fsmManager.addState(state);

        // The harvest state is the only one with two exits: back to growing or back to fruiting,
        // chosen by _pickFruits.
        state = new CFSMState(FSM_STATE_HARVEST, 2);
        state.addTransition(FSM_INPUT_GROWN, FSM_STATE_GROWN);
        state.addTransition(FSM_INPUT_FRUIT, FSM_STATE_FRUIT);
        CFSMStateProcessHarvest stateFallen = new CFSMStateProcessHarvest(m_fsmManager, m_fsmStateProcessParam);
        stateFallen.Owner = this.m_ObjOwner;
        state.addStateProcess(stateFallen);
        m_fsmManager.addState(state);

        // 计算出当前所处阶段
        DateTime now = CServerTime.Now();

        // Server time is used so that a plant restored later lands in the stage it would have
        // reached. StartTime later than now gives a negative value, which falls in the first
        // branch.
        TimeSpan timeSpan = now - m_fsmStateProcessParam.StartTime;
        ECreatureCate eCate = (ECreatureCate)m_fsmStateProcessParam.PlantTmpl.Category;
        float processedTime = (float)timeSpan.TotalSeconds;
        float FsmState_Grown_time = m_fsmStateProcessParam.PlantTmpl.GrownTime;
        float FsmState_Fruit_time = m_fsmStateProcessParam.PlantTmpl.FruitTime;
        float FsmState_Mature_time = m_fsmStateProcessParam.PlantTmpl.MatureTime;
        // Harvested plants skip the grown stage, so only FruitTime and MatureTime are summed for
        // their thresholds.
        if (eCate == ECreatureCate.E_CREATURE_CATE_PLANT && m_fsmStateProcessParam.HavestCnt > 0)
        {
            // 资源收获后回到结果状态
            if (processedTime < FsmState_Fruit_time)
            {
                m_fsmStateProcessParam.DelayTimeInit = processedTime;
                m_fsmManager.setCurrentStateID(FSM_STATE_FRUIT);
            }
            else if (processedTime < FsmState_Fruit_time + FsmState_Mature_time)
            {
                m_fsmStateProcessParam.DelayTimeInit = processedTime - FsmState_Fruit_time;
                m_fsmManager.setCurrentStateID(FSM_STATE_MATURE);
            }
            else
            {
                // Whatever time is left past fruit plus mature becomes the time already spent
                // waiting in the harvest stage.
                m_fsmStateProcessParam.DelayTimeInit = processedTime - FsmState_Fruit_time - FsmState_Mature_time;
                m_fsmManager.setCurrentStateID(FSM_STATE_HARVEST);
            }
        }
        else
        {
            // Example: GrownTime 60, FruitTime 30, MatureTime 20 and 100 seconds elapsed. 100 is
            // not below 60 or 90, but it is below 110, so the stage is MATURE with DelayTimeInit
            // 100-60-30 = 10.
            if (processedTime < FsmState_Grown_time)
            {
                m_fsmStateProcessParam.DelayTimeInit = processedTime;
                m_fsmManager.setCurrentStateID(FSM_STATE_GROWN);
            }
            else if (processedTime < FsmState_Grown_time + FsmState_Fruit_time)
            {
                m_fsmStateProcessParam.DelayTimeInit = processedTime - FsmState_Grown_time;
                m_fsmManager.setCurrentStateID(FSM_STATE_FRUIT);
            }
            else if (processedTime < FsmState_Grown_time + FsmState_Fruit_time + FsmState_Mature_time)
            {
                m_fsmStateProcessParam.DelayTimeInit = processedTime - FsmState_Grown_time - FsmState_Fruit_time;
                m_fsmManager.setCurrentStateID(FSM_STATE_MATURE);
            }
            else
            {
                m_fsmStateProcessParam.DelayTimeInit = processedTime - FsmState_Grown_time - FsmState_Fruit_time - FsmState_Mature_time;
                m_fsmManager.setCurrentStateID(FSM_STATE_HARVEST);
            }
        }
    }

    /// <summary>
    /// 是否可以收获
    /// </summary>
    public bool CanHarvestFruits()
    {
        if (m_fsmManager == null)
        {
            return false;
        }
        // 判断状态是否可以收获
        bool bStage = (m_fsmManager.getCurrentStateID() == FSM_STATE_HARVEST);
        if (!bStage)
        {
            return false;
        }
        return true;
    }

    public void HarvestFruits()
    {
        _pickFruits();
    }

    /// <summary>
    /// Clears the carried-over time so the next stage starts from zero. E_CROP templates restart at
    /// the grown stage; other categories return to the fruit stage.
    /// </summary>
    private void _pickFruits()
    {
        if (m_fsmManager != null)
        {
            CEntityEnum.ECreatureCate eCate = (CEntityEnum.ECreatureCate)m_fsmStateProcessParam.PlantTmpl.Category;
            if (eCate == CEntityEnum.ECreatureCate.E_CROP)
            {
                m_fsmStateProcessParam.DelayTimeInit = 0;
                m_fsmManager.stateTransition(FSM_INPUT_GROWN);
            }
            else
            {
                m_fsmStateProcessParam.DelayTimeInit = 0;
                m_fsmManager.stateTransition(FSM_INPUT_FRUIT);
            }
        }
    }


    class CAILog
    {
        /// <summary>
        /// Logging is switched off by this static flag, so the stage Log calls print nothing unless
        /// it is set to true.
        /// </summary>
        private static bool m_aiLog = false;
        public static void Log(string log)
        {
            if (m_aiLog)
            {
                CDebugOut.Log(log);
            }
        }
    }

    /*FSM_STATE_GROWN 状态*/
    public class CFSMStateProcessGrown : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;
        private float m_fDelayTime;
        public CFSMStateProcessGrown(CFSMManager fsmManager, CFSMStateProcessParam param) : base(fsmManager)
        {
            m_param = param;
        }
        public override void processIn()
        {
            // Starts the stage timer from the time carried in by setFSMStates or by the previous
            // stage.
            m_fDelayTime = m_param.DelayTimeInit;
            CAILog.Log("进入成长阶段");
            if (!String.IsNullOrEmpty(m_param.PlantTmpl.ModelFile))
            {
                Owner.GetComponent<MbPlant>().ChangeModel(m_param.PlantTmpl.ModelFile);
            }
        }
        public override void processInput(int iInputID)
        {
        }
        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            // Stage length is GrownTime scaled by acceleration; the FSM_INPUT_FRUIT transition
            // moves the plant to the fruit state.
            if (m_fDelayTime >= m_param.PlantTmpl.GrownTime * m_param.acceleration)
            {
                stateTransition(FSM_INPUT_FRUIT);
            }
        }
        public override void processOut()
        {
            CAILog.Log("离开成长阶段");
            // Passes the overshoot on. Example: GrownTime 60, acceleration 1, timer 60.5 leaves
            // the fruit stage starting at 0.5 seconds.
            m_param.DelayTimeInit = m_fDelayTime - m_param.PlantTmpl.GrownTime * m_param.acceleration;
        }
    }

    /*结果状态*/
    public class CFSMStateProcessFruit : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;
        private float m_fDelayTime;
        public CFSMStateProcessFruit(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }
        public override void processIn()
        {
            // The fruit stage shows ModelFile2. If that is empty, the previous model stays.
            m_fDelayTime = m_param.DelayTimeInit;
            CAILog.Log("进入结果阶段");
            if (!String.IsNullOrEmpty(m_param.PlantTmpl.ModelFile2))
            {
                Owner.GetComponent<MbPlant>().ChangeModel(m_param.PlantTmpl.ModelFile2);
            }
        }
        public override void processInput(int iInputID)
        {
        }
        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            if (m_fDelayTime >= m_param.PlantTmpl.FruitTime * m_param.acceleration)
            {
                stateTransition(FSM_INPUT_MATURE);
            }
        }
        public override void processOut()
        {
            CAILog.Log("离开结果阶段");
            // Same overshoot carry as the grown stage, based on FruitTime.
            m_param.DelayTimeInit = m_fDelayTime - m_param.PlantTmpl.FruitTime * m_param.acceleration;
        }
    }

    /*成熟状态*/
    public class CFSMStateProcessMature : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;
        private float m_fDelayTime;
        public CFSMStateProcessMature(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }
        public override void processIn()
        {
            m_fDelayTime = m_param.DelayTimeInit;
            CAILog.Log("进入成熟阶段");
            // ModelFile3 is preferred, with ModelFile2 as the fallback; if both are empty the
            // model is left unchanged.
            if (!String.IsNullOrEmpty(m_param.PlantTmpl.ModelFile3))
            {
                Owner.GetComponent<MbPlant>().ChangeModel(m_param.PlantTmpl.ModelFile3);
            }
            else if (!String.IsNullOrEmpty(m_param.PlantTmpl.ModelFile2))
            {
                Owner.GetComponent<MbPlant>().ChangeModel(m_param.PlantTmpl.ModelFile2);
            }
            // Fruits are set up when maturing begins, and again when the harvest stage is entered.
            Owner.GetComponent<MbPlant>().InitFruits();
        }
        public override void processInput(int iInputID)
        {
        }
        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            if (m_fDelayTime >= m_param.PlantTmpl.MatureTime * m_param.acceleration)
            {
                // Moves to the harvest state once MatureTime, scaled by acceleration, has passed.
                stateTransition(FSM_INPUT_HARVEST);
            }
        }
        public override void processOut()
        {
            CAILog.Log("离开成熟阶段");
            m_param.DelayTimeInit = m_fDelayTime - m_param.PlantTmpl.MatureTime * m_param.acceleration;
        }
    }

    /*收获状态*/
    public class CFSMStateProcessHarvest : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;
        private float m_fDelayTime;
        public CFSMStateProcessHarvest(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }
        public override void processIn()
        {
            // The timer here only counts up; processState never leaves this state, so the exit
            // comes from _pickFruits.
            m_fDelayTime = m_param.DelayTimeInit;
            CAILog.Log("进入收获阶段");
            if (!String.IsNullOrEmpty(m_param.PlantTmpl.ModelFile3))
            {
                Owner.GetComponent<MbPlant>().ChangeModel(m_param.PlantTmpl.ModelFile3);
            }
            else if (!String.IsNullOrEmpty(m_param.PlantTmpl.ModelFile2))
            {
                Owner.GetComponent<MbPlant>().ChangeModel(m_param.PlantTmpl.ModelFile2);
            }
            Owner.GetComponent<MbPlant>().InitFruits();
            // 播放成熟特效
            MbEffectSystem.MInstance.PlayEffect(new List<Transform>() { Owner.transform }, 1, false);
        }
        public override void processInput(int iInputID)
        {
        }
        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
        }
        public override void processOut()
        {
            CAILog.Log("离开收获阶段");
            // The next stage starts with no carried time, whichever input caused the exit.
            m_param.DelayTimeInit = 0;
            // 停止播放
            MbEffectSystem.MInstance.StopEffect(new List<Transform>() { Owner.transform }, 1);
            MbPlant mbPlant = Owner.GetComponent<MbPlant>();
            // Fruits are recycled only when the owner has an MbPlant component.
            if (mbPlant!= null)
                mbPlant.ReclycleFruits();
        }
    }

    /*掉落状态*/
    public class CFSMStateProcessFallen : CFSMStateProcess
    {
        private CFSMStateProcessParam m_param;
        private float m_fDelayTime;
        public CFSMStateProcessFallen(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }
        public override void processIn()
        {
            // Fallen stage: fruits drop on entry, and once FallenTime passes the FSM_INPUT_FRUIT
            // input is sent.
            m_fDelayTime = m_param.DelayTimeInit;
            CAILog.Log("进入掉落阶段");
            MbPlant mbPlant = Owner.GetComponent<MbPlant>();
            if (mbPlant != null)
                mbPlant.FallenFruits();
        }
        public override void processInput(int iInputID)
        {
        }
        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            // Unlike the other timed stages, FallenTime is not scaled by acceleration.
            if (m_fDelayTime >= m_param.PlantTmpl.FallenTime)
            {
                stateTransition(FSM_INPUT_FRUIT);
            }
        }
        public override void processOut()
        {
            CAILog.Log("离开掉落阶段");
            // Clears carried time and recycles the dropped fruits, if an MbPlant is present, when
            // leaving this stage.
            m_param.DelayTimeInit = 0;
            MbPlant mbPlant = Owner.GetComponent<MbPlant>();
            if (mbPlant != null)
                mbPlant.ReclycleFruits();
        }
    }
}

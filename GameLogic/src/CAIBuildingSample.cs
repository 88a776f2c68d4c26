/*
 * Sample building AI built on CFSMManager: setFSMStates registers four states, each with one
 * process that shares a single parameter object and the owner, and starts in APPEAR. Each process
 * counts time from processIn and, once more than 3 s have passed, fires its input, cycling APPEAR,
 * NORMAL, UPGRADE, DAMAGE and back to APPEAR. Owner must be set before setFSMStates because each
 * process copies it when created, and update must be called every frame to advance the timers.
 */
using UnityEngine;
using TalriTia.Framework;

public class CAIBuildingSample
{
    #region FSM ID

    /// <summary>
    /// Counter that hands out state IDs in declaration order: APPEAR gets 1, NORMAL 2, UPGRADE 3
    /// and DAMAGE 4. Static initializers run in textual order, so reordering these lines changes
    /// the IDs.
    /// </summary>
    private static byte m_fsmStateShift = 1;
    
    private static byte FSM_STATE_APPEAR = m_fsmStateShift++;
    private static byte FSM_STATE_NORMAL = m_fsmStateShift++;
    private static byte FSM_STATE_UPGRADE = m_fsmStateShift++;
    private static byte FSM_STATE_DAMAGE = m_fsmStateShift++;

    /// <summary>
    /// Input IDs are numbered apart from the state IDs; each transition maps an input to a target
    /// state.
    /// </summary>
    private static byte FSM_INPUT_APPEAR = 1;
    private static byte FSM_INPUT_NORMAL = 2;
    private static byte FSM_INPUT_UPGRADE = 3;
    private static byte FSM_INPUT_DAMAGE = 4;

    #endregion

    /// <summary>
    /// Data carrier passed by reference into every state process; m_strSample is its only field.
    /// </summary>
    public class CFSMStateProcessParam
    {
        public string m_strSample;

    }

    /// <summary>
    /// A single instance is shared by all four processes, so data written in one state is seen by
    /// the next.
    /// </summary>
    private CFSMStateProcessParam m_fsmStateProcessParam = new CFSMStateProcessParam();

    protected int m_iCurStateID;
    
    private GameObject m_goOwner;
    public GameObject Owner
    {
        set { m_goOwner = value; }
        get { return m_goOwner; }
    }

    protected CFSMManager m_fsmManager = new CFSMManager();

    public CFSMStateProcessParam FSMStateProcessParam
    {
        get { return m_fsmStateProcessParam; }
    }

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
        
        // The second constructor argument is 1 or 2 and matches the number of transitions added to
        // that state.
        fsmState = new CFSMState((int)FSM_STATE_APPEAR, 1);        
        fsmState.addTransition((int)FSM_INPUT_NORMAL, (int)FSM_STATE_NORMAL);

        CFSMStateProcessAppear fsmStateProcessAppear = new CFSMStateProcessAppear(m_fsmManager, m_fsmStateProcessParam);
        // Copied now, so changing Owner after setFSMStates does not reach existing processes.
        fsmStateProcessAppear.Owner = m_goOwner;
        fsmState.addStateProcess(fsmStateProcessAppear);
        m_fsmManager.addState(fsmState);

        fsmState = new CFSMState((int)FSM_STATE_NORMAL, 2);
        // NORMAL accepts UPGRADE and DAMAGE inputs, though its own timer only fires UPGRADE.
        fsmState.addTransition((int)FSM_INPUT_UPGRADE, (int)FSM_STATE_UPGRADE);
        fsmState.addTransition((int)FSM_INPUT_DAMAGE, (int)FSM_STATE_DAMAGE);

        CFSMStateProcessNormal fsmStateProcessNormal = new CFSMStateProcessNormal(m_fsmManager, m_fsmStateProcessParam);
        fsmStateProcessNormal.Owner = m_goOwner;
        fsmState.addStateProcess(fsmStateProcessNormal);
        m_fsmManager.addState(fsmState);

        fsmState = new CFSMState((int)FSM_STATE_UPGRADE, 2);
        fsmState.addTransition((int)FSM_INPUT_NORMAL, (int)FSM_STATE_NORMAL);
        fsmState.addTransition((int)FSM_INPUT_DAMAGE, (int)FSM_STATE_DAMAGE);
        CFSMStateProcessUpgrade fsmStateProcessUpgrade = new CFSMStateProcessUpgrade(m_fsmManager, m_fsmStateProcessParam);
        fsmStateProcessUpgrade.Owner = m_goOwner;
        fsmState.addStateProcess(fsmStateProcessUpgrade);
        m_fsmManager.addState(fsmState);

        fsmState = new CFSMState((int)FSM_STATE_DAMAGE, 1);
        fsmState.addTransition((int)FSM_INPUT_APPEAR, (int)FSM_STATE_APPEAR);
        CFSMStateProcessDamage fsmStateProcessDamage = new CFSMStateProcessDamage(m_fsmManager, m_fsmStateProcessParam);
        fsmStateProcessDamage.Owner = m_goOwner;
        fsmState.addStateProcess(fsmStateProcessDamage);
        m_fsmManager.addState(fsmState);

        // Set last, after every state is registered.
        m_fsmManager.setCurrentStateID((int)FSM_STATE_APPEAR);
    }

    public class CFSMStateProcessAppear : CFSMStateProcess
    {
        private float m_fDelayTime;
        private CFSMStateProcessParam m_param;

        public CFSMStateProcessAppear(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            // Reset on entry so each visit waits the full 3 s again.
            m_fDelayTime = 0.0f;
        }

        /// <summary>
        /// Outside inputs are ignored; only the timer causes transitions.
        /// </summary>
        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            // The test is strictly greater than 3: with 1 s steps the total is 3.0 after the third
            // update, so the transition happens on the fourth, at 4 s.
            if (m_fDelayTime > 3f)
            {
                // This passes an input ID, not a state ID; APPEAR's transition table maps it to
                // NORMAL.
                stateTransition((int)FSM_INPUT_NORMAL);
            }
        }

        public override void processOut()
        {
        }
    }

    public class CFSMStateProcessNormal : CFSMStateProcess
    {
        private float m_fDelayTime;
        private CFSMStateProcessParam m_param;
        
        public CFSMStateProcessNormal(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            m_fDelayTime = 0.0f;
        }

        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            if (m_fDelayTime > 3f)
            {
                // Leads to UPGRADE through NORMAL's transition table.
                stateTransition((int)FSM_INPUT_UPGRADE);
            }
        }

        public override void processOut()
        {
        }
    }

    public class CFSMStateProcessUpgrade : CFSMStateProcess
    {
        private float m_fDelayTime;
        private CFSMStateProcessParam m_param;

        public CFSMStateProcessUpgrade(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            m_fDelayTime = 0.0f;
        }

        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            if (m_fDelayTime > 3f)
            {
                // UPGRADE moves on to DAMAGE; this timer never fires its NORMAL transition.
                stateTransition((int)FSM_INPUT_DAMAGE);
            }
        }

        public override void processOut()
        {
        }
    }

    public class CFSMStateProcessDamage : CFSMStateProcess
    {
        private float m_fDelayTime;
        private CFSMStateProcessParam m_param;

        public CFSMStateProcessDamage(CFSMManager fsmManager, CFSMStateProcessParam param)
            : base(fsmManager)
        {
            m_param = param;
        }

        public override void processIn()
        {
            m_fDelayTime = 0.0f;
        }

        public override void processInput(int iInputID)
        {
        }

        public override void processState(float fDeltaTime)
        {
            m_fDelayTime += fDeltaTime;
            if (m_fDelayTime > 3f)
            {
                // DAMAGE returns to APPEAR and closes the cycle, so a full loop takes just over 12
                // s.
                stateTransition((int)FSM_INPUT_APPEAR);
            }
        }

        public override void processOut()
        {
        }
    }
}

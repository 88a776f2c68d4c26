/*
 * Base for the work attached to a state: CFSMManager calls its four hooks on entry, on input, on
 * each update and on exit, and a subclass can feed an input back to its own machine through
 * stateTransition.
 */
using UnityEngine;

namespace TalriTia.Framework
{
    /// <summary>
    /// 状态处理: 进入(processIn), 输入(processInput), 每帧(processState), 离开(processOut)
    /// </summary>
    public abstract class CFSMStateProcess
    {
        private CFSMManager m_fsmManager;
        private GameObject m_owner;

        protected CFSMStateProcess(CFSMManager fsmManager)
        {
            m_fsmManager = fsmManager;
        }

        public GameObject Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        public abstract void processIn();
        public abstract void processInput(int iInputID);
        public abstract void processState(float fDeltaTime);
        public abstract void processOut();

        /// <summary>
        /// 向所属状态机发送输入
        /// </summary>
        protected void stateTransition(int iInputID)
        {
            // Without a manager, the input is dropped.
            if (m_fsmManager != null)
            { m_fsmManager.stateTransition(iInputID); }
        }
    }
}

/*
 * Runs a finite state machine keyed by state ID: update drives the current state's processes each
 * frame, and stateTransition feeds an input to them before following the state's transition table.
 * Process lists are copied before each loop, so a process may change the list or the state while
 * it runs. A change of state always calls processOut on every process of the old state before
 * processIn on every process of the new one.
 */
using System.Collections.Generic;

namespace TalriTia.Framework
{
    /// <summary>
    /// 有限状态机: update 驱动当前状态的处理; stateTransition 按当前状态的转换表立即切换状态
    /// </summary>
    public class CFSMManager
    {
        private Dictionary<int, CFSMState> m_states = new Dictionary<int, CFSMState>();
        private CFSMState m_currentState = null;

        public void addState(CFSMState state)
        {
            // A state with an ID that was already added replaces the earlier one.
            m_states[state.StateID] = state;
        }

        /// <summary>
        /// 当前状态ID, 没有当前状态时为 -1
        /// </summary>
        public int getCurrentStateID()
        {
            return m_currentState == null ? -1 : m_currentState.StateID;
        }

        /// <summary>
        /// 直接设置当前状态(离开旧状态, 进入新状态)
        /// </summary>
        public void setCurrentStateID(int stateID)
        {
            CFSMState state;
            if (!m_states.TryGetValue(stateID, out state))
            { return; }

            // Setting the current state ID again still leaves and re-enters that state; an unknown
            // ID is ignored.
            _changeState(state);
        }

        /// <summary>
        /// 输入 inputID: 当前状态的转换表中有该输入时切换到目标状态, 否则不变
        /// </summary>
        public void stateTransition(int inputID)
        {
            CFSMState current = m_currentState;
            if (current == null)
            { return; }

            foreach (CFSMStateProcess process in current._StateProcesses.ToArray())
            { process.processInput(inputID); }

            int outputStateID;
            CFSMState output;
            // If a process switched state while handling the input, that switch wins and the table
            // is not consulted. A target ID with no added state leaves the state unchanged.
            if (m_currentState != current || !current._GetOutputState(inputID, out outputStateID)
                || !m_states.TryGetValue(outputStateID, out output))
            { return; }

            _changeState(output);
        }

        public void update(float fDeltaTime)
        {
            CFSMState current = m_currentState;
            if (current == null)
            { return; }

            foreach (CFSMStateProcess process in current._StateProcesses.ToArray())
            {
                process.processState(fDeltaTime);
                // Stops at the first process that switches state, so later processes of the old
                // state do not run in that frame.
                if (m_currentState != current)
                { break; }  // 已切换状态
            }
        }

        private void _changeState(CFSMState state)
        {
            if (m_currentState != null)
            {
                foreach (CFSMStateProcess process in m_currentState._StateProcesses.ToArray())
                { process.processOut(); }
            }

            m_currentState = state;
            foreach (CFSMStateProcess process in state._StateProcesses.ToArray())
            { process.processIn(); }
        }
    }
}

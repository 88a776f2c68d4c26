/*
 * Holds one state of the machine: its ID, a table that maps input IDs to target state IDs, and the
 * processes CFSMManager runs while this state is current.
 */
using System;
using System.Collections.Generic;

namespace TalriTia.Framework
{
    /// <summary>
    /// 状态机的一个状态: 转换表(输入ID -> 目标状态ID) 和 状态处理列表
    /// </summary>
    public class CFSMState
    {
        private int m_stateID;
        private Dictionary<int, int> m_transitions;
        private List<CFSMStateProcess> m_stateProcesses = new List<CFSMStateProcess>();

        public CFSMState(int stateID, int transitionCount)
        {
            m_stateID = stateID;
            // A negative transitionCount is clamped to 0 because Dictionary rejects a negative
            // capacity; the count is only an initial size.
            m_transitions = new Dictionary<int, int>(Math.Max(transitionCount, 0));
        }

        public int StateID
        {
            get { return m_stateID; }
        }

        public void addTransition(int inputID, int outputStateID)
        {
            // Adding the same input twice keeps the last target.
            m_transitions[inputID] = outputStateID;
        }

        public void addStateProcess(CFSMStateProcess stateProcess)
        {
            m_stateProcesses.Add(stateProcess);
        }

        internal bool _GetOutputState(int inputID, out int outputStateID)
        {
            return m_transitions.TryGetValue(inputID, out outputStateID);
        }

        internal List<CFSMStateProcess> _StateProcesses
        {
            get { return m_stateProcesses; }
        }
    }
}

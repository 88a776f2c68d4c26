/*
 * Holds per-task state: the template index copied by Initialize, a cooldown deadline that
 * CTask.IsCoolDown reads and CTask.Delete sets, and a byte name index from 0 to 255.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CTaskAttr
    {
        private UInt16 m_ID = 0;                            // 任务ID
        protected UInt16 TaskID
        {
            get { return m_ID; }
            set { m_ID = value; }
        } 

        /// <summary>
        /// new DateTime() is the earliest representable time, so a fresh task is never cooling
        /// down.
        /// </summary>
        private DateTime m_coolDownTime = new DateTime();   // 冷却时间
        public DateTime CoolDownTime
        {
            get { return m_coolDownTime; }
            set { m_coolDownTime = value; }
        }


        private Byte m_taskNameIndex = 0;                   // 任务名称序列
        public Byte TaskNameIndex
        {
            get { return m_taskNameIndex; }
            set { m_taskNameIndex = value; }
        }

        public void Initialize(CTaskTmpl tmpl)
        {
            if (tmpl == null)
            {
                return;
            }

            m_ID = tmpl.Index;
        }
    }

}

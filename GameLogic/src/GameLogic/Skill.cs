/*
 * Plain data holders for skills. CSkill keeps an optional GameObject, its identity, three
 * CSkillSub slots, a condition byte with two detail values and a trigger byte with four.
 * CSkillDesc carries description text, a byte cost and three CSkillValue groups of three unsigned
 * values each. Its SkillID has the same uint type as CSkill.SkillID. No method computes anything:
 * every member is a get/set pair over a field with a fixed default.
 */
using System;
using UnityEngine;

namespace GameLogic
{
    public class CSkill
    {
        private GameObject m_gameObject;

        public GameObject gameObject
        {
            get
            {
                return this.m_gameObject;
            }
            set
            {
                this.m_gameObject = value;
            }
        }

        /// <summary>
        /// Leaves gameObject null; attach a scene object with the other constructor or the property
        /// setter.
        /// </summary>
        public CSkill()
        {
        }

        public CSkill(GameObject gameObject)
        {
            this.m_gameObject = gameObject;
        }

        private uint m_ID = 0;
        public uint SkillID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        private string m_Name = "";
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private byte m_Type = 0;
        public byte Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        
        /// <summary>
        /// All three sub slots are built up front, so they are non-null unless a caller assigns
        /// null through a setter.
        /// </summary>
        private CSkillSub m_SkillSub1 = new CSkillSub();
        public CSkillSub SkillSub1
        {
            get { return m_SkillSub1; }
            set { m_SkillSub1 = value; }
        }

        private CSkillSub m_SkillSub2 = new CSkillSub();
        public CSkillSub SkillSub2
        {
            get { return m_SkillSub2; }
            set { m_SkillSub2 = value; }
        }

        private CSkillSub m_SkillSub3 = new CSkillSub();
        public CSkillSub SkillSub3
        {
            get { return m_SkillSub3; }
            set { m_SkillSub3 = value; }
        }

        /// <summary>
        /// Condition goes with its two detail fields below, which default to an empty string and
        /// zero.
        /// </summary>
        private byte m_Condition = 0;
        public byte Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        private string m_ConditionDetails1 = "";
        public string ConditionDetails1
        {
            get { return m_ConditionDetails1; }
            set { m_ConditionDetails1 = value; }
        }

        private int m_ConditionDetails2 = 0;
        public int ConditionDetails2
        {
            get { return m_ConditionDetails2; }
            set { m_ConditionDetails2 = value; }
        }

        /// <summary>
        /// Trigger is a byte, so it ranges from 0 to 255; its four signed detail integers default
        /// to zero.
        /// </summary>
        private byte m_Trigger = 0;
        public byte Trigger
        {
            get { return m_Trigger; }
            set { m_Trigger = value; }
        }

        private int m_TriggerDetails1 = 0;
        public int TriggerDetails1
        {
            get { return m_TriggerDetails1; }
            set { m_TriggerDetails1 = value; }
        }
        
        private int m_TriggerDetails2 = 0;
        public int TriggerDetails2
        {
            get { return m_TriggerDetails2; }
            set { m_TriggerDetails2 = value; }
        }

        private int m_TriggerDetails3 = 0;
        public int TriggerDetails3
        {
            get { return m_TriggerDetails3; }
            set { m_TriggerDetails3 = value; }
        }
        
        private int m_TriggerDetails4 = 0;
        public int TriggerDetails4
        {
            get { return m_TriggerDetails4; }
            set { m_TriggerDetails4 = value; }
        }
    }

    /// <summary>
    /// Nothing in this class reads CSkill, so keeping its SkillID in step with a CSkill is up to
    /// the code that fills both.
    /// </summary>
    public class CSkillDesc
    {
        private uint m_skillID = 0;
        public uint SkillID
        {
            get { return m_skillID; }
            set { m_skillID = value; }
        }

        private string m_SkillDes = "";
        public string SkillDes
        {
            get { return m_SkillDes; }
            set { m_SkillDes = value; }
        }

        /// <summary>
        /// Cost is a byte, 0 to 255; assigning a larger int needs an explicit cast, which wraps in
        /// an unchecked context.
        /// </summary>
        private byte m_cost = 0;
        public byte Cost
        {
            get { return m_cost; }
            set { m_cost = value; }
        }

        private CSkillValue m_skillValue1 = new CSkillValue();
        public CSkillValue SkillValue1
        {
            get { return m_skillValue1; }
            set { m_skillValue1 = value; }
        }

        private CSkillValue m_skillValue2 = new CSkillValue();
        public CSkillValue SkillValue2
        {
            get { return m_skillValue2; }
            set { m_skillValue2 = value; }
        }

        private CSkillValue m_skillValue3 = new CSkillValue();
        public CSkillValue SkillValue3
        {
            get { return m_skillValue3; }
            set { m_skillValue3 = value; }
        }

    }
    
    /// <summary>
    /// All three slots are unsigned, so negative amounts cannot be stored; each CSkillDesc creates
    /// three of these eagerly.
    /// </summary>
    public class CSkillValue
    {
        private uint m_value1 = 0;
        public uint Value1
        {
            get { return m_value1; }
            set { m_value1 = value; }
        }

        private uint m_value2 = 0;
        public uint Value2
        {
            get { return m_value2; }
            set { m_value2 = value; }
        }

        private uint m_value3 = 0;
        public uint Value3
        {
            get { return m_value3; }
            set { m_value3 = value; }
        }

    }
}

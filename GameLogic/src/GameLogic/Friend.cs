/*
 * Holds social data. CFriend records an instance ID, a name, a remark and a Shield flag. CGroup
 * holds a name plus a CQueue of ulong instance IDs, the same type as CFriend.InstID. Each bag
 * class owns one CQueue of friends or groups. The collection properties have no setters, so
 * callers add and remove entries on the same queue instance for the object's whole life.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CFriend
    {
        private UInt64 m_instID = 0;
        public UInt64 InstID
        {
            get { return m_instID; }
            set { m_instID = value; }
        }

        private String m_Name = "";
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Defaults to false, so a newly created friend is not shielded.
        /// </summary>
        private bool m_bShield = false;
        public bool Shield
        {
            get { return m_bShield; }
            set { m_bShield = value; }
        }

        private String m_Remark = "";
        public String Remark
        {
            get { return m_Remark; }
            set { m_Remark = value; }
        }
    }

    public class CGroup
    {
        private UInt64 m_instID = 0;
        public UInt64 InstID
        {
            get { return m_instID; }
            set { m_instID = value; }
        }

        private String m_Name = "";
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        private CQueue<ulong> m_queInst = new CQueue<ulong>();
        public CQueue<ulong> Insts { get { return m_queInst; } }
    }

    public class CFriendBag
    {
        private CQueue<CFriend> m_queFriends = new CQueue<CFriend>();

        public CQueue<CFriend> Friends
        {
            get { return m_queFriends; }
        }
    }

    public class CGroupBag
    {
        private CQueue<CGroup> m_queFriends = new CQueue<CGroup>();

        public CQueue<CGroup> Groups
        {
            get { return m_queFriends; }
        }
    }
}

/*
 * Assigns and recycles 32-bit stub IDs through a CUniqueIDU32 table that also maps each ID back to
 * its stub.
 */
using System;

using TalriTia.Utility;

namespace TalriTia.Network
{
    /// <summary>
    /// 网路桩管理类
    /// </summary>
    class CTcpStubMgr
    {
        private CUniqueIDU32 m_unique32 = new CUniqueIDU32();

        /// <summary>
        /// 加入网络媒介
        /// </summary>
        /// <param name="netStub">网络桩</param>
        public bool AddNetStub(CTcpStub netStub)
        {
            // A result equal to InvalidID means no ID could be given, and the stub's own ID is
            // then left unchanged.
            UInt32 stubID = m_unique32.AllocID(netStub);
            if (stubID == m_unique32.InvalidID)
            { return false; }

            netStub.TcpStubID = stubID;
            return true;
        }

        /// <summary>
        /// 删除网络媒介
        /// </summary>
        /// <param name="stubID">被删除网络桩的ID</param>
        public void DelNetStub(UInt32 stubID)
        {
            // Called on termination and on failed connection registration in CTcpServer.
            m_unique32.RecycleID(stubID);
        }

        /// <summary>
        /// 通过编号获取网络桩
        /// </summary>
        /// <param name="stubID">网络桩编号</param>
        /// <returns>不存在网络桩的情况下返回null</returns>
        public CTcpStub GetNetStub(UInt32 stubID)
        {
            return (CTcpStub)m_unique32.GetObjectByID(stubID);
        }
    }
}

/*
 * Declares two session events about item counts, each reporting its own ELogicEvent value through
 * GetEventType.
 */
using GameLogic;
using TalriTia.Utility;
using UnityEngine;

namespace UserEvent
{
    /// <summary>
    /// 玩家道具数量变化
    /// </summary>
    public class CItemNumChange : CSessionEvent
    {
        public ushort m_itemID;
        public int m_differ;

        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ITEMNUM_CHANGE;
        }
    }

    /// <summary>
    /// 玩家道具数量增加(战斗)
    /// </summary>
    public class CItemNumAdd : CSessionEvent
    {
        /// <summary>
        /// Carries a position plus a flag saying whether it is in world space.
        /// </summary>
        public ushort m_itemID;
        public int m_numChange;
        public Vector3 position;
        public bool isWorldPos;
        public override int GetEventType()
        {
            return (int)ELogicEvent.E_ITEMNUM_ADD;
        }
    }
}

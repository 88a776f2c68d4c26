/*
 * Singleton registry of players keyed by instance ID. The player added as local is remembered as
 * the main player. Lookups and removals use the same dictionary, and removing the main player is
 * refused with an error log.
 */
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CPlayerManager : CSingleton<CPlayerManager>
    {
        public static byte S_GetMaxLevel()
        {
            // In an unchecked context the explicit cast keeps only the low eight bits, so a
            // configured 300 would come back as 44.
            byte maxDefault = (byte)CSingleton<CGameConfig>.Instance.GetValueInt("player_level_max");
            return maxDefault;
        }

        public void AddPlayer(CPlayer player, bool isLocalplayer)
        {
            if (isLocalplayer)
            {
                m_mainPlayer = player;
            }

            m_dicPlayers.AddObject(player.InstID, player);
        }

        public CPlayer GetPlayer(ulong playerID)
        {
            return m_dicPlayers.GetObject(playerID);
        }

        public void DelPlayer(ulong playerID)
        {
            //不能删除主角自己
            if (playerID == MainPlayer.InstID)
            {
                CDebugOut.LogError("<DelPlayer> Wants to Del Local Player");
                return;
            }

            m_dicPlayers.DelObject(playerID);
        }

        private CPlayer m_mainPlayer;
        public CPlayer MainPlayer { get { return m_mainPlayer; } }

        public CPlayer CurrentPlayer { get; set; }

        private CDictionary<ulong, CPlayer> m_dicPlayers = new CDictionary<ulong, CPlayer>();
    }
}

/*
 * Builds NPC entities from templates and keeps them in a process-wide registry keyed by instance
 * ID.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CNonplayer : CEntity<CNpcTmpl, CNpcAttr>
    {
        /// <summary>
        /// An unknown template ID is logged and the method returns, leaving Template, InstID and
        /// Attribute unset.
        /// </summary>
        public void Initialize(ulong instId, ushort tmplId)
        {
            CNpcTmpl tmpl = CNpcTable.Instance.GetTmpl(tmplId);
            if (tmpl == null)
            {
                Debug.LogError(String.Format("<CNonplayer.Initialize> TmplId == {0}", tmplId));
                return;
            }

            Template = tmpl;
            InstID = instId;
            Attribute = new CNpcAttr();
        }
    }

    public class CNonplayerManager : CSingleton<CNonplayerManager>
    {
        private CDictionary<ulong, CNonplayer> m_dicNonplayers =
            new CDictionary<ulong, CNonplayer>();

        /// <summary>
        /// Keyed by npc.InstID, so add the NPC only after Initialize has set it.
        /// </summary>
        public void AddNonplayer(CNonplayer npc)
        {
            m_dicNonplayers.AddObject(npc.InstID, npc);
        }

        public CNonplayer GetNonplayer(ulong npcId)
        {
            return m_dicNonplayers.GetObject(npcId);
        }

        public void DelNonplayer(ulong npcId)
        {
            m_dicNonplayers.DelObject(npcId);
        }
    }
}

/*
 * Player entity holding one player's local state. It keeps a name, plus an item bag, task bag, pet
 * bag and planet manager, each created together with the object, and a script-data object that is
 * built only on first access.
 */
using UnityEngine;
using U3D_Render;
using BrivaNex.Utility;

namespace GameLogic
{
    public class CPlayer : CEntity<CPlayerTmpl, CPlayerAttr>
    {
        private string m_Name = string.Empty;
        public string PlayerName
        {
            set { m_Name = value; }
            get { return m_Name; }
        }

        private CItemBag m_itemBag = new CItemBag();
        public CItemBag ItemBag { get { return m_itemBag; } }

        private CTaskBag m_taskBag = new CTaskBag();
        public CTaskBag TaskBag { get { return m_taskBag; } }

        //宠物
        private CPetBag m_petBag = new CPetBag();
        public CPetBag PetBag { get { return m_petBag; } }

        //星球
        private CPlanetManager m_planetMgr = new CPlanetManager();
        public CPlanetManager PlanetManager { get { return m_planetMgr; } }

        private CPlayerDataInterface m_scriptData = null;
        public CPlayerDataInterface ScriptData
        {
            get
            {
                // The script-data object is created on the first read of ScriptData and reused
                // afterwards, so all callers share one instance per player.
                if (m_scriptData == null)
                {
                    m_scriptData = CLSPlayerData.CreateInstance();
                }

                return m_scriptData;
            }
        }
    }
}

/*
 * Indexes entities by InstID in a CDictionary and tracks a main entity separately. AddEntity reads
 * InstID when it inserts, so set the ID first; this code never adds MainEntity to the dictionary.
 */
using System;
using TalriTia.Utility;

namespace GameLogic
{
	class CEntityManager
	{
        private CEntity m_mainEntity = null;

        private CDictionary<UInt64, CEntity> m_dicPlayers = new CDictionary<UInt64, CEntity>();
		public void AddEntity(CEntity entity)
		{
			m_dicPlayers.AddObject( entity.InstID, entity );
		}

		public CEntity GetEntity( UInt64 instID )
		{
			return m_dicPlayers.GetObject(instID);
		}

		public void DelEntity( UInt64 instID )
		{
			m_dicPlayers.DelObject( instID );
		}

        public CEntity MainEntity { get { return m_mainEntity; } set { m_mainEntity = value; } }
	}
}

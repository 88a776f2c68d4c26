/*
 * Holds the entities placed on one land of a planet. It rejects duplicate instance IDs on add,
 * removes by instance ID, and tests whether a new position would come too close to any existing
 * entity.
 */
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CPlanetSector
    {
        CList<CPlanetEntity> m_listPlanetObject = new CList<CPlanetEntity>();

        public CPlanetSector()
        {
        }

        public CList<CPlanetEntity> PlanetObjectList
        {
            get { return this.m_listPlanetObject; }
        }

        public bool AddPlanetEntity(CPlanetEntity planetEntity)
        {
            // Duplicates are matched by InstID only; a duplicate logs a warning and returns false
            // without adding.
            if(this.m_listPlanetObject.Objects.Exists(delegate(CPlanetEntity entity) {
                                                            return planetEntity.InstID == entity.InstID;
                                                        }
            ))
            {
                Debug.LogWarning("<CPlanetSector.AddPlanetEntity> duplicated entity: " + planetEntity.InstID);
                return false;
            }

            this.m_listPlanetObject.AddObject(planetEntity);
            return true;
        }

        public bool RemovePlanetEntity(ulong instID)
        {
            // Returns false when no entity has that InstID.
            CPlanetEntity entity = this.m_listPlanetObject.Objects.Find(delegate(CPlanetEntity __entity) {
                                                                            return __entity.InstID == instID;
                                                                        }
            );
            if(entity == null)
            {
                return false;
            }

            this.m_listPlanetObject.DelObject(entity);
            return true;
        }

        /// <summary>
        /// Occupied means closer than the sum of both radii plus a 0.3 margin: with fRadius 0.5 and
        /// an entity radius of 0.5 the limit is 1.3, so a distance of 1.2 counts as occupied and
        /// 1.3 does not. An empty sector is never occupied.
        /// </summary>
        public bool IsPositionOccupied(Vector3 pos, float fRadius)
        {
            foreach (CPlanetEntity entity in this.m_listPlanetObject.Objects)
            {

                float fDist = Vector3.Distance(pos, entity.position);

                if (fDist < fRadius + entity.radius + 0.3f)
                {

                    return true;
                }
            }

            return false;
        }
    }
}

/*
 * Models a planet as one sector per sphere land, indexed by the land ID from CSphereArea, and
 * holds the entity type that sectors contain. Position-based lookups convert a position to a land
 * ID through the singleton and return null or INVALID_LAND_ID while it is not initialized.
 * CPlanetEntity stores a resource's transform values and applies them to a GameObject when loaded.
 */
using TalriTia.Utility;
using GameLogic;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameLogic
{
    public class CPlanet
    {
        private ushort m_planetID;
        /// <summary>
        /// Index i holds the sector for land i, so the list order must match the land IDs.
        /// </summary>
        private CList<CPlanetSector> m_listPlanetSector = new CList<CPlanetSector>();

        /// <summary>
        /// Creates MAX_LAND_COUNT (20) sectors up front, so every valid land ID already has a
        /// sector.
        /// </summary>
        public CPlanet()
        {
            for (int i = 0; i < CSphereArea.Instance.MAX_LAND_COUNT; ++i)
            {
                this.m_listPlanetSector.AddObject(new CPlanetSector());
            }
        }

        public ushort PlanetID
        {
            get { return this.m_planetID; }
            set { this.m_planetID = value; }
        }

        public CList<CPlanetSector> PlanetSectorList
        {
            get { return this.m_listPlanetSector; }
        }

        public CPlanetSector GetSector(sbyte landID)
        {
            // Negative or too-large IDs return null, so a -1 land ID is safe to pass.
            if(landID < 0 || landID >= CSphereArea.Instance.MAX_LAND_COUNT)
            {
                return null;
            }

            return this.m_listPlanetSector.Objects[landID];
        }

        public sbyte GetAreaID(Vector3 screenPosition)
        {
            if(!CSphereArea.Instance.IsInitialized())
            {
                return CGlobalData.INVALID_LAND_ID;
            }

            return CSphereArea.Instance.GetTriangleIndex(screenPosition);
        }

        public CPlanetSector GetSector(Vector3 screenPosition)
        {
            if(!CSphereArea.Instance.IsInitialized())
            {
                return null;
            }

            sbyte landID = CSphereArea.Instance.GetTriangleIndex(screenPosition);
            return this.GetSector(landID);
        }

        /// <summary>
        /// Returns null only when the sphere is not initialized; otherwise it returns a list,
        /// possibly empty. With includeSelf, the land's own sector comes first and the neighbors
        /// follow in the order CSphereArea gives.
        /// </summary>
        public List<CPlanetSector> GetAdjacentSector(sbyte landID, bool includeSelf)
        {
            if(!CSphereArea.Instance.IsInitialized())
            {
                return null;
            }

            List<CPlanetSector> listPlanetSector = new List<CPlanetSector>();
            if(includeSelf)
            {
                CPlanetSector self = this.GetSector(landID);
                if(self != null)
                {
                    listPlanetSector.Add(self);
                }
            }

            // neighbor list
            List<byte> listTriangle = CSphereArea.Instance.GetNeighborLandList(landID);
            // GetNeighborLandList returns null for an out-of-range land, leaving only the self
            // entry, if any.
            if(listTriangle != null)
            {
                foreach(var triangleId in listTriangle)
                {
                    CPlanetSector planetSector = this.GetSector((sbyte)triangleId);
                    if(planetSector != null)
                    {
                        listPlanetSector.Add(planetSector);
                    }
                }
            }

            return listPlanetSector;
        }

        public List<CPlanetSector> GetAdjacentSector(Vector3 screenPosition, bool includeSelf)
        {
            if (!CSphereArea.Instance.IsInitialized())
            {
                return null;
            }

            sbyte landID = CSphereArea.Instance.GetTriangleIndex(screenPosition);
            return this.GetAdjacentSector(landID, includeSelf);
        }
    }

    /// <summary>
    /// Plain data for one placed resource; position and radius feed
    /// CPlanetSector.IsPositionOccupied.
    /// </summary>
    public class CPlanetEntity : CEntity
    {
        public sbyte areaID = CGlobalData.INVALID_LAND_ID;
        public PTBuf.ESceneObjType objType;
        public byte subType;
        public byte harvestCnt;
        public DateTime startTime;
        public byte groupID;

        // 资源位置
        public Vector3 position = Vector3.zero;
        public Vector3 rotation = Vector3.zero;
        public Vector3 scale = Vector3.one;
        /// <summary>
        /// Default collision radius used in the occupancy distance check.
        /// </summary>
        public float radius = 0.5f;

        private bool m_isLoaded;

        #region getter && setter

        public bool IsLoaded
        {
            get { return this.m_isLoaded; }
        }

        #endregion

        /// <summary>
        /// The parent is set first so that localScale is applied relative to it; position and
        /// eulerAngles are world values. After this call IsLoaded reports true; the method always
        /// returns true.
        /// </summary>
        public bool OnLoad(GameObject go, Transform parent)
        {
            this.gameObject = go;
            this.gameObject.transform.parent = parent;
            this.gameObject.transform.position = this.position;
            this.gameObject.transform.eulerAngles = this.rotation;
            this.gameObject.transform.localScale = this.scale;

            this.m_isLoaded = true;
            return true;
        }
    }
}

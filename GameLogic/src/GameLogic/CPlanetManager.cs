/*
 * Keeps the loaded planets in a list and hands out one CPlanet per planet ID, creating it on first
 * request.
 */
using TalriTia.Utility;

namespace GameLogic
{
    public class CPlanetManager
    {
        CList<CPlanet> m_listPlanet = new CList<CPlanet>();

        public CPlanetManager()
        {

        }

        public CList<CPlanet> Planets
        {
            get { return this.m_listPlanet;}
        }

        /// <summary>
        /// Linear search by PlanetID.
        /// </summary>
        public bool ExistPlanet(ushort planetID)
        {
            return this.m_listPlanet.Objects.Exists(delegate(CPlanet planet)
                                                    {
                                                        return planet.PlanetID == planetID;
                                                    }
            );
        }

        /// <summary>
        /// Get-or-create: a second call with the same ID returns the same instance, so the list
        /// never holds two planets with one ID through this path.
        /// </summary>
        public CPlanet LoadPlanet(ushort planetID)
        {
            CPlanet planet = this._getPlanet(planetID);
            if(planet == null)
            {
                planet = this._createPlanet(planetID);
                this.m_listPlanet.AddObject(planet);
            }

            return planet;
        }

        #region private function

        private CPlanet _getPlanet(ushort planetID)
        {
            foreach(CPlanet p in this.m_listPlanet.Objects)
            {
                if(p.PlanetID == planetID)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// The new planet is not added here; LoadPlanet adds it.
        /// </summary>
        private CPlanet _createPlanet(ushort planetID)
        {
            return new CPlanet{
                PlanetID = planetID,
            };
        }

        #endregion
    }
}

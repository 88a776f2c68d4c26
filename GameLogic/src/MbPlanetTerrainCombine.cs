/*
 * Casts a ray against every MbTerrainInteractor under this object, keeps the nearest hit, and
 * reads the terrain kind from the MbPlanetTerrainAttr on the collider that was hit.
 */
using UnityEngine;

public class MbPlanetTerrainCombine : MonoBehaviour {
	MbTerrainInteractor[] m_terrainInteractors;

	// Use this for initialization
	void Awake () {
		m_terrainInteractors = this.gameObject.GetComponentsInChildren<MbTerrainInteractor>();
	}

	void Start () {}
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// The -1 marks no hit yet: hits at 3.2 and 1.5 keep 1.5. Returns false with a default
	/// RaycastHit when nothing is hit.
	/// </summary>
	public bool Collide(Ray ray, out RaycastHit retHitInfo, float distance = 15f)
	{
		float closestDis = -1f;
		retHitInfo = new RaycastHit();

		RaycastHit hitInfo;
		foreach(MbTerrainInteractor terrainInteractor in m_terrainInteractors)
		{
			if(terrainInteractor.Collide(ray, out hitInfo, distance))
			{
				if(closestDis<0 || closestDis>hitInfo.distance)
				{
					closestDis = hitInfo.distance;
					retHitInfo = hitInfo;
				}
			}
		}

		if(closestDis < 0)
		{
			return false;
		}

		return true;
	}

	public MbPlanetTerrainAttr.ETerrainAttr GetTerrainAttr(Vector3 position)
	{
		Ray ray = new Ray(position, - position.normalized);
		return this.GetTerrainAttr(ray, out position);
	}

	public MbPlanetTerrainAttr.ETerrainAttr GetTerrainAttr(Ray castRay, out Vector3 hitPoint)
	{
		RaycastHit hitInfo;
		if(this.Collide(castRay, out hitInfo, 15f))
		{
			hitPoint = hitInfo.point;

			// A hit on a collider without MbPlanetTerrainAttr falls through to ETA_UNKNOWN and a
			// zero hit point.
			MbPlanetTerrainAttr terrainAttr = hitInfo.collider.gameObject.GetComponent<MbPlanetTerrainAttr>();
			if(terrainAttr != null)
			{
				return terrainAttr.GetTerrainAttr(hitInfo.triangleIndex);
			}

		}

		hitPoint = Vector3.zero;
		return MbPlanetTerrainAttr.ETerrainAttr.ETA_UNKNOWN;
	}
}

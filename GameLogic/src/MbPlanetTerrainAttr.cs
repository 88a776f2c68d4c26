/*
 * Builds a per-triangle terrain table for this object's mesh when it wakes, by finding which
 * submesh each triangle belongs to and mapping that submesh's material name to a terrain kind.
 * Lookups cast a ray against the object's collider and read the table at the hit triangle,
 * returning ETA_UNKNOWN on a miss or an out-of-range index.
 */
using UnityEngine;

public class MbPlanetTerrainAttr : MonoBehaviour {
	/// <summary>
	/// Values 0 to 5 equal the indices into m_terrainAttrStr, so both must stay in the same order.
	/// </summary>
	public enum ETerrainAttr
	{
		ETA_UNKNOWN = -1,
		ETA_LAND	= 0,
		ETA_FIRE	= 1,
		ETA_WIND	= 2,
		ETA_WATER	= 3,
		ETA_OTHER	= 4,
		ETA_RESTRICT	= 5,
		ETA_COUNT,
	}

	MeshFilter 		m_terrainMeshFilter;
	MeshRenderer 	m_terrainMeshRenderer;
	/// <summary>
	/// One entry per mesh triangle, -1 where no material name matched.
	/// </summary>
	sbyte[]			m_terrainAttr;

	static string[] m_terrainAttrStr = {"land", "fire", "wind", "water", "other", "area39"};

	// Use this for initialization
	void Awake () {
		m_terrainMeshFilter = this.gameObject.GetComponent<MeshFilter>();
		m_terrainMeshRenderer = this.gameObject.GetComponent<MeshRenderer>();

		// The table is built once here, so mesh or material changes afterwards are not reflected.
		this._buildTerrainAttr();
	}

	void Start () {}
	
	public ETerrainAttr GetTerrainAttr(Vector3 pos)
	{
		// The ray starts at pos and points toward the origin, the sphere's center in local terms;
		// the hit point written to pos is discarded.
		Ray ray = new Ray(pos, - pos.normalized);
		return this.GetTerrainAttr(ray, out pos);
	}

	public ETerrainAttr GetTerrainAttr(Ray castRay, out Vector3 hitPoint)
	{
		RaycastHit hitInfo;
		// Hits farther than 15 units are treated as misses.
		if(this.collider.Raycast(castRay, out hitInfo, 15f))
		{
			hitPoint = hitInfo.point;
			return this.GetTerrainAttr(hitInfo.triangleIndex);
		}

		hitPoint = Vector3.zero;
		return ETerrainAttr.ETA_UNKNOWN;
	}

	public ETerrainAttr GetTerrainAttr(int triangleIndex)
	{
		if(triangleIndex < 0 || triangleIndex >= m_terrainAttr.Length)
		{
			return ETerrainAttr.ETA_UNKNOWN;
		}

		return (ETerrainAttr)m_terrainAttr[triangleIndex];
	}

	/// <summary>
	/// Returns false without a MeshFilter, leaving the table unset. A mesh with 36 triangle indices
	/// gives 12 entries.
	/// </summary>
	bool _buildTerrainAttr()
	{
		if(m_terrainMeshFilter == null)
		{
			return false;
		}

		Mesh mesh = m_terrainMeshFilter.sharedMesh;
		int[] triangles = mesh.triangles;
		int maxTriangleCount = triangles.Length / 3;

		m_terrainAttr = new sbyte[maxTriangleCount];
		for(int idx = 0; idx < maxTriangleCount; ++idx)
		{
			string materialName = this._getTriangleMaterial(idx);
			m_terrainAttr[idx] = this._getTerrainAttrByMaterial(materialName);
		}

		return true;
	}

	public string _getTriangleMaterial(int triangleIndex)
	{
		int vtxIdx0 = m_terrainMeshFilter.sharedMesh.triangles[triangleIndex*3];
		int vtxIdx1 = m_terrainMeshFilter.sharedMesh.triangles[triangleIndex*3+1];
		int vtxIdx2 = m_terrainMeshFilter.sharedMesh.triangles[triangleIndex*3+2];

		// A triangle matches only if the same three vertex indices appear in the same order in a
		// submesh; the submesh index picks the material. With no match the returned name matches
		// no terrain string, which gives -1.
		for (int subIdx=0; subIdx<m_terrainMeshFilter.sharedMesh.subMeshCount; ++subIdx)
		{
			int[] subMeshTriangles = m_terrainMeshFilter.sharedMesh.GetTriangles(subIdx);
			for(int sf = 0; sf+2 < subMeshTriangles.Length; sf += 3)
			{
				if (vtxIdx0 == subMeshTriangles[sf] && vtxIdx1 == subMeshTriangles[sf+1] && vtxIdx2 == subMeshTriangles[sf+2])
				{
				    Material mat = m_terrainMeshRenderer.sharedMaterials[subIdx];
					return mat.name.ToString();
				}
			}
		}
		return string.Empty;
	}

	public sbyte _getTerrainAttrByMaterial(string mat)
	{
		for(int i = 0; i < m_terrainAttrStr.Length; ++i)
		{
			// Comparison ignores case, so a material named "Water" maps to index 3.
			if(m_terrainAttrStr[i].Equals(mat, System.StringComparison.CurrentCultureIgnoreCase))
			{
				return (sbyte)i;
			}
		}		
		return -1;
	}

	// Update is called once per frame
	void Update () {
	
	}
}

// Stand-in for the Unity engine's RaycastHit: what a Physics stand-in query hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 m_Point;
		internal Vector3 m_Normal;
		internal float m_Distance;
		internal int m_TriangleIndex;
		internal Collider m_Collider;

		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
		// index of the MeshCollider triangle hit, -1 for other colliders
		public int triangleIndex { get { return m_TriangleIndex; } }
		public Collider collider { get { return m_Collider; } }
	}
}

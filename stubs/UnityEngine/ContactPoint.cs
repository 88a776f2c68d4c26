// Stand-in for the Unity engine's ContactPoint: one contact of a Collision.
namespace UnityEngine
{
	public struct ContactPoint
	{
		Vector3 m_Point, m_Normal;
		Collider m_This, m_Other;

		public ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider)
		{
			m_Point = point; m_Normal = normal; m_This = thisCollider; m_Other = otherCollider;
		}

		public Vector3 point { get { return m_Point; } }
		public Vector3 normal { get { return m_Normal; } }
		public Collider thisCollider { get { return m_This; } }
		public Collider otherCollider { get { return m_Other; } }
	}
}

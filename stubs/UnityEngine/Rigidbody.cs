// Stand-in for the Unity engine's Rigidbody: holds its values (no simulation runs, so forces move nothing);
// position is its transform's and MovePosition sets it.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		bool m_UseGravity = true, m_IsKinematic;
		RigidbodyConstraints m_Constraints;

		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public RigidbodyConstraints constraints { get { return m_Constraints; } set { m_Constraints = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void MovePosition(Vector3 position) { transform.position = position; }

		public void AddForce(Vector3 force) { }
	}
}

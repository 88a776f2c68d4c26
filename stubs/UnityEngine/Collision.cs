// Stand-in for the Unity engine's Collision: what OnCollisionEnter/Stay/Exit receive (the other collider;
// contact points when the sender gives them). No simulation sends it by itself.
namespace UnityEngine
{
	public class Collision
	{
		Collider m_Collider;
		Vector3 m_RelativeVelocity;
		ContactPoint[] m_Contacts;

		public Collision() { m_Contacts = new ContactPoint[0]; }
		public Collision(Collider other, Vector3 relativeVelocity, params ContactPoint[] contacts)
		{
			m_Collider = other;
			m_RelativeVelocity = relativeVelocity;
			m_Contacts = contacts ?? new ContactPoint[0];
		}

		public Collider collider { get { return m_Collider; } }
		public GameObject gameObject { get { return m_Collider != null ? m_Collider.gameObject : null; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
		public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
		public ContactPoint[] contacts { get { return m_Contacts; } }
	}
}

// Stand-in for the Unity engine's Rigidbody: holds its values (no simulation runs); position and rotation
// are its transform's, MovePosition/MoveRotation set them and AddForce changes the velocity.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		const float FixedStep = 0.02f;

		Vector3 m_velocity, m_angularVelocity;
		float m_Mass = 1f, m_Drag, m_AngularDrag = 0.05f;
		bool m_UseGravity = true, m_IsKinematic;
		RigidbodyConstraints m_Constraints;

		public Vector3 velocity { get { return m_velocity; } set { m_velocity = value; } }
		public Vector3 angularVelocity { get { return m_angularVelocity; } set { m_angularVelocity = value; } }
		public float mass { get { return m_Mass; } set { m_Mass = value; } }
		public float drag { get { return m_Drag; } set { m_Drag = value; } }
		public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public RigidbodyConstraints constraints { get { return m_Constraints; } set { m_Constraints = value; } }
		public bool freezeRotation
		{
			get { return (m_Constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { m_Constraints = value ? m_Constraints | RigidbodyConstraints.FreezeRotation : m_Constraints & ~RigidbodyConstraints.FreezeRotation; }
		}
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		// the velocity change one fixed step of this force gives
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (m_IsKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: m_velocity += force * (FixedStep / m_Mass); break;
				case ForceMode.Acceleration: m_velocity += force * FixedStep; break;
				case ForceMode.Impulse: m_velocity += force / m_Mass; break;
				default: m_velocity += force; break;
			}
		}
		public void Sleep() { m_velocity = m_angularVelocity = Vector3.zero; }
		public void WakeUp() { }
	}
}

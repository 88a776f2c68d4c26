// Stand-in for the Unity engine's legacy ParticleAnimator: holds its settings; animates nothing.
namespace UnityEngine
{
	public class ParticleAnimator : Component
	{
		bool m_Autodestruct, m_DoesAnimateColor = true;
		Vector3 m_Force;
		float m_Damping = 1f;

		public bool autodestruct { get { return m_Autodestruct; } set { m_Autodestruct = value; } }
		public bool doesAnimateColor { get { return m_DoesAnimateColor; } set { m_DoesAnimateColor = value; } }
		public Vector3 force { get { return m_Force; } set { m_Force = value; } }
		public float damping { get { return m_Damping; } set { m_Damping = value; } }
	}
}

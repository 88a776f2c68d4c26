// Stand-in for the Unity engine's legacy ParticleAnimator: holds its settings; animates nothing.
namespace UnityEngine
{
	public class ParticleAnimator : Component
	{
		bool m_Autodestruct;

		public bool autodestruct { get { return m_Autodestruct; } set { m_Autodestruct = value; } }
	}
}

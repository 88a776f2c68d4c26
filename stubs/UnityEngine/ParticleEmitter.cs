// Stand-in for the Unity engine's legacy ParticleEmitter: holds its settings; emits no particles.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		bool m_Emit = true;

		public bool emit { get { return m_Emit; } set { m_Emit = value; } }
		// no particles exist here
		public int particleCount { get { return 0; } }
	}
}

// Stand-in for the Unity engine's legacy ParticleEmitter: holds its settings; emits no particles.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		bool m_Enabled = true, m_Emit = true;
		float m_MinSize = 0.1f, m_MaxSize = 0.1f, m_MinEnergy = 3f, m_MaxEnergy = 3f, m_MinEmission = 50f, m_MaxEmission = 50f;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool emit { get { return m_Emit; } set { m_Emit = value; } }
		public float minSize { get { return m_MinSize; } set { m_MinSize = value; } }
		public float maxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public float minEnergy { get { return m_MinEnergy; } set { m_MinEnergy = value; } }
		public float maxEnergy { get { return m_MaxEnergy; } set { m_MaxEnergy = value; } }
		public float minEmission { get { return m_MinEmission; } set { m_MinEmission = value; } }
		public float maxEmission { get { return m_MaxEmission; } set { m_MaxEmission = value; } }
		// no particles exist here
		public int particleCount { get { return 0; } }

		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}
}

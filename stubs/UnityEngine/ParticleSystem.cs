// Stand-in for the Unity engine's ParticleSystem: holds its settings and whether it plays; no particles
// are simulated. A played system is alive for startDelay + duration + startLifetime (always when looping).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float m_StartDelay, m_Duration = 5f, m_StartLifetime = 5f;
		bool m_Loop = true, m_PlayOnAwake = true;
		bool m_playing, m_paused;
		float m_playTime;

		public float startDelay { get { return m_StartDelay; } set { m_StartDelay = value; } }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in _systems(withChildren))
			{
				if (!p.m_paused || !p.m_playing) p.m_playTime = Time.time;
				p.m_playing = true; p.m_paused = false;
			}
		}
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }
		public bool IsAlive(bool withChildren)
		{
			foreach (ParticleSystem p in _systems(withChildren)) if (p.m_playing && p._alive()) return true;
			return false;
		}

		// the engine calls this when the object first becomes active
		void Awake() { if (m_PlayOnAwake) Play(false); }

		bool _alive() { return m_Loop || Time.time - m_playTime < m_StartDelay + m_Duration + m_StartLifetime; }
		ParticleSystem[] _systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}
	}
}

// Stand-in for the Unity engine's ParticleSystem: holds its settings and whether it plays; no particles
// are simulated. A played system is alive for startDelay + duration + startLifetime (always when looping).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float m_StartDelay, m_Duration = 5f, m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_PlaybackSpeed = 1f, m_EmissionRate = 10f;
		Color m_StartColor = Color.white;
		bool m_Loop = true, m_PlayOnAwake = true, m_EnableEmission = true;
		bool m_playing, m_paused;
		float m_playTime;

		public float startDelay { get { return m_StartDelay; } set { m_StartDelay = value; } }
		public float duration { get { return m_Duration; } }
		public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
		public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
		public float playbackSpeed { get { return m_PlaybackSpeed; } set { m_PlaybackSpeed = value; } }
		public float emissionRate { get { return m_EmissionRate; } set { m_EmissionRate = value; } }
		public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public bool isPlaying { get { return m_playing && !m_paused && _alive(); } }
		public bool isPaused { get { return m_paused; } }
		public bool isStopped { get { return !m_playing; } }
		public float time { get { return m_playing ? Time.time - m_playTime : 0f; } }
		public int particleCount { get { return 0; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in _systems(withChildren))
			{
				if (!p.m_paused || !p.m_playing) p.m_playTime = Time.time;
				p.m_playing = true; p.m_paused = false;
			}
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in _systems(withChildren)) { p.m_playing = false; p.m_paused = false; } }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { foreach (ParticleSystem p in _systems(withChildren)) p.m_paused = true; }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public bool IsAlive() { return IsAlive(true); }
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

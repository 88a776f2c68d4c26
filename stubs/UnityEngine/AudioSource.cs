// Stand-in for the Unity engine's AudioSource: holds its clip and settings and whether it plays; no sound is made.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Volume = 1f, m_Pitch = 1f;
		bool m_Loop, m_Mute, m_PlayOnAwake = true;
		bool m_playing;
		float m_time;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool mute { get { return m_Mute; } set { m_Mute = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public bool isPlaying { get { return m_playing && isActiveAndEnabled; } }
		public float time { get { return m_time; } set { m_time = value; } }

		// the engine calls this each time the source becomes active and enabled
		void OnEnable() { if (m_PlayOnAwake && m_Clip != null) Play(); }

		public void Play() { m_playing = true; m_time = 0f; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_playing = false; m_time = 0f; }
		public void Pause() { m_playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
}

// Stand-in for the Unity engine's AudioSource: holds its settings; no sound is made.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float m_Volume = 1f;
		bool m_Loop;

		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }

		public void Play() { }
		public void Stop() { }
	}
}

// Stand-in for the Unity engine's AudioClip: a sound asset (blank placeholder from Resources); holds its length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		float m_length;
		int m_frequency = 44100, m_channels = 2;

		public AudioClip() { }

		public float length { get { return m_length; } }
		public int frequency { get { return m_frequency; } }
		public int channels { get { return m_channels; } }
		public int samples { get { return (int)(m_length * m_frequency); } }
	}
}

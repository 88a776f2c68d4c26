// Stand-in for the Unity engine's AnimationClip: an animation asset (blank placeholder from Resources); holds its values.
namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public sealed class AnimationClip : Object
	{
		float m_length = 1f, m_frameRate = 30f;
		WrapMode m_wrapMode;

		public AnimationClip() { }

		public float length { get { return m_length; } }
		public float frameRate { get { return m_frameRate; } set { m_frameRate = value; } }
		public WrapMode wrapMode { get { return m_wrapMode; } set { m_wrapMode = value; } }
	}
}

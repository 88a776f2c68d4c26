// Stand-in for the Unity engine's AnimatorStateInfo: the state an Animator stand-in was told to play.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int m_NameHash;
		internal float m_NormalizedTime, m_Length;
		internal bool m_Loop;

		public int nameHash { get { return m_NameHash; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public bool loop { get { return m_Loop; } }
		public int tagHash { get { return 0; } }

		// name alone ("Walk") or with its layer ("Base Layer.Walk")
		public bool IsName(string name)
		{
			int h = Animator.StringToHash(name);
			return h == m_NameHash || Animator.StringToHash("Base Layer." + name) == m_NameHash;
		}
		public bool IsTag(string tag) { return false; }
	}
}

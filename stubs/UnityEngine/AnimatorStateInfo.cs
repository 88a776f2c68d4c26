// Stand-in for the Unity engine's AnimatorStateInfo: the Animator stand-in is in no state, so both are 0.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash { get { return 0; } }
		public float length { get { return 0f; } }
	}
}

// Stand-in for the Unity engine's AnimationClip: an animation asset (blank placeholder from Resources).
namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public AnimationClip() { }
	}
}

// Stand-in for the Unity engine's RuntimeAnimatorController: an animator controller asset (a blank placeholder).
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { }

		// clips the controller's states use, when known
		public virtual AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
	}
}

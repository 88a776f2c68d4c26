// Stand-in for the Unity engine's RuntimeAnimatorController: an animator controller asset (a blank placeholder).
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { }
	}
}

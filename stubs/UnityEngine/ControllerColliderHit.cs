// Stand-in for the Unity engine's ControllerColliderHit: what a CharacterController ran into during Move.
namespace UnityEngine
{
	public class ControllerColliderHit
	{
		internal Collider m_Collider;

		public Collider collider { get { return m_Collider; } }
	}
}

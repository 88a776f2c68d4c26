// Stand-in for the Unity engine's Collision: what OnCollisionEnter/Stay/Exit receive. No simulation sends it.
namespace UnityEngine
{
	public class Collision
	{
	}
}

// Stand-in for the Unity engine's CollisionFlags: which sides of a CharacterController touched something in Move.
namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, CollidedSides = 1, Above = 2, CollidedAbove = 2, Below = 4, CollidedBelow = 4 }
}

// Stand-in for the Unity engine's Texture: base of the image assets.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}

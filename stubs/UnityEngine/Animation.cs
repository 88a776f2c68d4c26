// Stand-in for the Unity engine's legacy Animation: it holds no clips here, so nothing plays or moves.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool Play() { return false; }
	}
}

// Stand-in for the Unity engine's FullScreenMovieControlMode: how a full-screen movie takes input.
namespace UnityEngine
{
	public enum FullScreenMovieControlMode { CancelOnInput = 2, Hidden = 3 }
}

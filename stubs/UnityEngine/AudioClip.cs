// Stand-in for the Unity engine's AudioClip: a sound asset (blank placeholder from Resources).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip() { }
	}
}

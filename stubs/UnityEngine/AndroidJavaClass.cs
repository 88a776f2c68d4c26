// Stand-in for the Unity engine's AndroidJavaClass: a Java class through the empty bridge of AndroidJavaObject.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

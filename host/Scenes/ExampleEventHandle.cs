using UnityEngine;

namespace Host.Scenes
{
	// MbExampleEventHandle: logs the example session event when it is sent.
	public static class ExampleEventHandle
	{
		public const string Name = "ExampleEventHandle";

		public static void Build()
		{
			SceneKit.Root("ExampleEventHandle").AddComponent<MbExampleEventHandle>();
			SceneKit.Finish();
		}
	}
}

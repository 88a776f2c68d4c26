using UnityEngine;

namespace Host.Scenes
{
	// MbProtoBufTest: OnGUI buttons that write person.bin under StreamingAssets and read it back.
	public static class ProtoBufTest
	{
		public const string Name = "ProtoBufTest";

		public static void Build()
		{
			SceneKit.Root("ProtoBufTest").AddComponent<MbProtoBufTest>();
			SceneKit.Finish();
		}
	}
}

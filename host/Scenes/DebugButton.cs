using UnityEngine;

namespace Host.Scenes
{
	// MbDebugButton on the planet: releasing its EasyButton opens the produce UI of device template 1.
	public static class DebugButton
	{
		public const string Name = "DebugButton";

		public static void Build()
		{
			SphereField04.Build();
			GameObject go = SceneKit.Root("DebugButton");
			go.AddComponent<EasyButton>().buttonName = "DebugButton";
			MbDebugButton button = go.AddComponent<MbDebugButton>();
			button.isDebug = true;
			button.DeviceTmplID = 1;
			SceneKit.Finish();
		}
	}
}

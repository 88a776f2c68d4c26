using UnityEngine;

namespace Host.Scenes
{
	// The home scene: its panel's button goes back to the planet through Loading01.
	public static class Home02
	{
		public const string Name = "Home02";

		public static void Build()
		{
			SceneKit.Camera3D(SceneKit.Root("Main Camera"));
			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_Home01");
			panel.AddComponent<MbUIHome01>().m_ObjBackToPlanet = SceneKit.Button(panel, "BtnBackToPlanet", "PIC_Button01", "Planet");
			SceneKit.Finish();
		}
	}
}

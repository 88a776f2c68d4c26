using UnityEngine;

namespace Host.Scenes
{
	// MbStartGame with the HUD MbUIHud2D01, whose start button leads to the planet.
	public static class StartGame
	{
		public const string Name = "StartGame";

		public static void Build()
		{
			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_Hud2D01");
			MbUIHud2D01 hud = panel.AddComponent<MbUIHud2D01>();
			hud.m_objStartButton = SceneKit.Button(panel, "BtnStart", "PIC_Button01", "Start");
			SceneKit.Root("StartGame").AddComponent<MbStartGame>().m_uiHud2D = hud;
			SceneKit.Finish();
		}
	}
}

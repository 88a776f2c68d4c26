/*
 * Builds the loading UI inactive under an NGUI root, sets every reference MbLoadingScene and the
 * progress bar need, and only then wakes all roots with Finish, so each reference is already in
 * place before the first Awake.
 */
using UnityEngine;

namespace Host.Scenes
{
	// The loading scene: MbLoadingScene, its background and the progress bar it feeds while the
	// target scene loads.
	public static class Loading01
	{
		public const string Name = "Loading01";

		public static void Build()
		{
			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_Loading01");
			UITexture bg = SceneKit.Child(panel, "TextureBg").AddComponent<UITexture>();
			// Starts disabled, so the background draws nothing until something enables it.
			bg.enabled = false;

			GameObject bar = SceneKit.Child(panel, "Progress");
			MbMUILoadingProgress progress = bar.AddComponent<MbMUILoadingProgress>();
			progress.m_ObjLoadingTip = SceneKit.Label(bar, "LabelTip", "");
			progress.m_ObjProgressSlider = SceneKit.Child(bar, "SliderProgress").AddComponent<UISlider>();
			progress.m_ObjProgressValue = SceneKit.Label(bar, "LabelValue", "");

			MbLoadingScene loading = panel.AddComponent<MbLoadingScene>();
			loading.m_ObjSceneBg = bg;
			loading.m_ObjLoadingProgress = progress;
			// The same progress component fills both fields.
			loading.m_LoadingUpdate = progress;
			SceneKit.Finish();
		}
	}
}

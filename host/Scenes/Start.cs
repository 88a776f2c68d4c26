using UnityEngine;

namespace Host.Scenes
{
	// The first scene: the splash screens (MbLoginScreen fades each in and out), then Login01; the UC SDK's
	// callback object.
	public static class Start
	{
		public const string Name = "Start";

		public static void Build()
		{
			GameObject ui = SceneKit.UIRoot();
			GameObject logo = SceneKit.Child(ui, "SplashLogo");
			logo.AddComponent<UITexture>();
			GameObject advice = SceneKit.Child(ui, "SplashAdvice");
			advice.AddComponent<UILabel>().text = "抵制不良游戏，拒绝盗版游戏。注意自我保护，谨防受骗上当。适度游戏益脑，沉迷游戏伤身。合理安排时间，享受健康生活。";
			foreach (GameObject splash in new[] { logo, advice })
			{
				TweenAlpha tween = splash.AddComponent<TweenAlpha>();
				tween.from = 0f;
				tween.to = 1f;
				tween.duration = 1f;
				tween.style = UITweener.Style.Once;
				splash.SetActive(false);
			}

			SceneKit.SdkCallback();
			MbLoginScreen screen = SceneKit.Root("LoginScreen").AddComponent<MbLoginScreen>();
			screen.splashScreenList = new[] { logo, advice };
			SceneKit.Finish();
		}
	}
}

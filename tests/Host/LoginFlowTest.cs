using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests.Host
{
	// The start as a player runs it, through the host's scene builders and commands: splash, login
	// screen, an offline login through Loading01 (progress to 100) onto the planet with the debug player
	// on the lobby main panel and the objects of SphereField04.scene in place; the SDK login that the login
	// screen opens, answered by the host's sdklogin.
	[Collection("Engine")]
	public class LoginFlowTest
	{
		[Fact]
		public void OfflineLoginGoesThroughLoadingToThePlanet()
		{
			EngineHost.Reset();
			CGlobalConfig.Instance.IsNetworking = false;
			global::Host.Program.RegisterScenes(null);
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");     // a device whose decimal separator is a comma
			try
			{
				Application.LoadLevel(global::Host.Scenes.Start.Name);
				Frames.Seconds(1f, global::Host.Program.FrameTime);
				Assert.NotNull(GameObject.Find("UIRoot/SplashLogo"));
				Frames.Seconds(4f, global::Host.Program.FrameTime);
				Assert.Equal("Login01", Application.loadedLevelName);

				global::Host.Program.Execute("input UIRoot/MUI_Login01/PanelRegisterLogin/InputAccount tester");
				global::Host.Program.Execute("input UIRoot/MUI_Login01/PanelRegisterLogin/InputPassword secret");
				global::Host.Program.Execute("click UIRoot/MUI_Login01/PanelRegisterLogin/ButtonLogin");
				Assert.Equal("Loading01", Application.loadedLevelName);
				string progress = null;
				for (int i = 0; i < 100 && Application.loadedLevelName == "Loading01"; i++)
				{
					progress = GameObject.Find("UIRoot/MUI_Loading01/Progress/LabelValue").GetComponent<UILabel>().text;
					EngineHost.Step(global::Host.Program.FrameTime);
				}
				Assert.Equal("100%", progress);
				Assert.Equal("SphereField04", Application.loadedLevelName);

				Frames.Seconds(2f, global::Host.Program.FrameTime);
				List<string> screen = global::Host.Program.ScreenText();
				Assert.Contains("UIRoot/MUI_LobbyMain/LabelName: Happier", screen);
				Assert.Contains("UIRoot/MUI_LobbyMain/LabelLevel: 3", screen);
				Assert.Contains("UIRoot/MUI_LobbyMain/LabelCoin: 1000", screen);
				Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
				Assert.True(Object.FindObjectsOfType<MbPlant>().Length >= 3);
				foreach (MbPlant plant in Object.FindObjectsOfType<MbPlant>())
					Assert.InRange(plant.transform.position.magnitude, 9f, 11f);     // on the planet's surface
				Assert.NotEmpty(Object.FindObjectsOfType<MbStone>());
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
				EngineHost.Quit();
			}
		}

		[Fact]
		public void LoginScreenOpensSdkLoginWhoseAnswerLogsIn()
		{
			EngineHost.Reset();
			CGlobalConfig.Instance.IsNetworking = false;
			global::Host.Program.RegisterScenes(null);
			typeof(CSDKManager).GetField("m_isInit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(CSDKManager.Instance, false);
			UCGameSdk.exitSDK();
			try
			{
				new GameObject(UCGameSdk.CallbackObjectName).AddComponent<MbUCGameSdkCallback>();
				Application.LoadLevel(global::Host.Scenes.Login01.Name);
				Frames.Run(3);
				Assert.Equal("sdk login answered", global::Host.Program.Execute("sdklogin"));
				Frames.Run(2);
				Assert.Equal("Loading01", Application.loadedLevelName);
			}
			finally { EngineHost.Quit(); }
		}
	}
}

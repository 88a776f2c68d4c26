using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;
using HostProgram = global::Host.Program;

namespace Tests.Planet
{
	// The planet jobs as a player runs them after an offline login, on the host's planet scene and with the
	// host's commands, in one session (the game keeps its state from job to job).
	[Collection("Engine")]
	public class HostPlanetTests
	{
		static void Run(params string[] lines)
		{
			foreach (string line in lines)
			{
				string reply = HostProgram.Execute(line);
				Assert.False(reply.StartsWith("error") || reply.StartsWith("no "), line + ": " + reply);
			}
		}

		// Short touches (screen-touch moving, the default) the way the object lies from the player on the
		// screen, each aimed anew, until the player stands near it.
		static void WalkTo(string path)
		{
			Transform target = HostProgram.FindPath(path).transform, player = GameObject.FindGameObjectWithTag("Player").transform;
			for (int i = 0; i < 20 && Vector3.Distance(player.position, target.position) > 1.2f; i++)
			{
				Vector3 d = Camera.main.WorldToScreenPoint(target.position) - Camera.main.WorldToScreenPoint(player.position);
				Vector3 p = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0f) + d.normalized * 200f;
				Input.SetTouches(new Touch { position = new Vector2(p.x, p.y), phase = TouchPhase.Began });
				Frames.Seconds(0.1f, HostProgram.FrameTime);
				Input.SetTouches(new Touch { position = new Vector2(p.x, p.y), phase = TouchPhase.Ended });
				EngineHost.Step(HostProgram.FrameTime);
				Input.SetTouches();
				Frames.Seconds(0.5f, HostProgram.FrameTime);
			}
		}

		static string Screen(string path)
		{
			string line = HostProgram.ScreenText().FirstOrDefault(s => s.StartsWith(path + ": "));
			return line == null ? null : line.Substring(path.Length + 2);
		}

		[Fact]
		public void HarvestPlaceFeedBreakAndFellOnThePlanetReachedThroughLogin()
		{
			PlanetWorld.FreshGame();
			HostProgram.RegisterScenes(null);
			try
			{
				Application.LoadLevel(global::Host.Scenes.Start.Name);
				Run("wait 6", "input InputAccount happier", "input InputPassword secret", "click ButtonLogin", "wait 10");
				Assert.Equal("SphereField04", Application.loadedLevelName);

				// plants: Lizzy's greeting, then the ripe wheat's menu and its harvest (the guide adds 3 wheat)
				Run("click SpriteBubble", "wait 1", "click AreaRoot0/MDL_Wheat01001/MDL_Wheat02001", "wait 0.5");
				Assert.Equal(new[] { "PIC_IconHarvest01", "PIC_IconFell01", "PIC_IconBuild01" }, PlanetWorld.MenuIcons());
				int wheat = PlanetWorld.Items(5001);
				Run("click MUI_LobbySpring03/Icon1", "wait 2", "click MDL_Damon001", "wait 1");
				Assert.Equal(wheat + 2 + 3, PlanetWorld.Items(5001));

				// placing: the player's menu, the backpack, a wheat seed, confirm
				Run("click MDL_Damon001", "wait 0.5", "click MUI_LobbySpring03/Icon1", "wait 0.5");
				Assert.Equal("[FFFFFF]10[-]", Screen("UIRoot/MUI_BackPack01(Clone)/ScrollView/Grid/MUI_BackPack01_Item_3001/SpriteMoney/LabelPrice"));
				Run("click MUI_BackPack01_Item_3001", "wait 0.5", "click MUI_MakeDecision/ButtonYes", "wait 1");
				Assert.Equal("1090", Screen("UIRoot/MUI_LobbyMain/LabelCoin"));      // 1000, the guide's 100, the seed's 10
				Assert.Equal(3, GameObject.Find("SceneSystem/AreaRoot0").GetComponentsInChildren<MbPlant>().Length);

				// animals: walk to the chicken, feed it, harvest its egg 25 s later; then it is hungry again
				WalkTo("AreaRoot2/MDL_Chicken01001");
				Run("click AreaRoot2/MDL_Chicken01001/MDL_Chicken01001", "wait 0.5");
				Assert.Equal(new[] { "PIC_IconFeed01", "PIC_IconCaress01", "PIC_IconBuild01" }, PlanetWorld.MenuIcons());
				wheat = PlanetWorld.Items(5001);
				Run("click MUI_LobbySpring03/Icon1", "wait 26");
				WalkTo("AreaRoot2/MDL_Chicken01001");
				Run("click AreaRoot2/MDL_Chicken01001/MDL_Chicken02001", "wait 0.5");
				Assert.Equal(wheat - 1, PlanetWorld.Items(5001));
				Assert.Equal(new[] { "PIC_IconHarvest01" }, PlanetWorld.MenuIcons());
				Run("click MUI_LobbySpring03/Icon1", "wait 1", "click AreaRoot2/MDL_Chicken01001/MDL_Chicken01001", "wait 0.5");
				Assert.Equal(1, PlanetWorld.Items(5004));
				Assert.Equal("PIC_IconFeed01", PlanetWorld.MenuIcons()[0]);

				// stones: break the one beside the chicken
				Run("click MUI_LobbySpring03/SpriteClose");
				WalkTo("AreaRoot2/MDL_Stone01001");
				Run("click AreaRoot2/MDL_Stone01001", "wait 0.5", "click MUI_LobbySpring03/Icon1", "wait 0.5");
				Assert.Equal("Break the Stone?", Screen("UIRoot/MUI_DialogBox02(Clone)/LabelMsg"));
				Run("click MUI_DialogBox02/Button1", "wait 1");
				Assert.False(GameObject.Find("SceneSystem/AreaRoot2/MDL_Stone01001"));

				// trees: walk to the old tree, fell it with an axe
				WalkTo("AreaRoot4/MDL_OTree001001");
				int axes = PlanetWorld.Items(8001);
				Run("click AreaRoot4/MDL_OTree001001", "wait 0.5", "click MUI_LobbySpring03/Icon1", "wait 0.5", "click MUI_DialogBox02/Button1", "wait 1");
				Assert.Equal(axes - 1, PlanetWorld.Items(8001));
				Assert.False(GameObject.Find("SceneSystem/AreaRoot4/MDL_OTree001001"));

				// cameras: the lobby's switch button, to god view and back
				Run("click UIRoot/MUI_LobbyMain/ButtonSwitch", "wait 0.5");
				Assert.True(GameObject.Find("Global Camera") && !GameObject.Find("FollowCameraPivot/Follow Camera"));
				Run("click UIRoot/MUI_LobbyMain/ButtonSwitch", "wait 0.5");
				Assert.True(!GameObject.Find("Global Camera") && GameObject.Find("FollowCameraPivot/Follow Camera"));
			}
			finally { EngineHost.Quit(); }
		}
	}
}

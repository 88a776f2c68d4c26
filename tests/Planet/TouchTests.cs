using GameLogic;
using UnityEngine;
using Xunit;
using static Tests.Lobby.LobbySession;

namespace Tests.Planet
{
	// On the host's planet scene, taps and drags reach the planet's objects through the scene camera.
	[Collection("Engine")]
	public class TouchTests
	{
		static Vector3 OnScreen(GameObject go) { return Camera.main.WorldToScreenPoint(go.GetComponentInChildren<Collider>().bounds.center); }

		[Fact]
		public void TapOpensTheWheatMenuAndADraggedSeedIsPlacedWhereItIsLetGo()
		{
			try
			{
				Start(1, 2, 3);
				Vector3 wheat = OnScreen(global::Host.Program.FindPath("AreaRoot0/MDL_Wheat01001"));
				Run("touch " + (int)wheat.x + " " + (int)wheat.y, "wait 0.5");
				Assert.Equal(new[] { "PIC_IconHarvest01", "PIC_IconFell01", "PIC_IconBuild01" }, PlanetWorld.MenuIcons());

				Run("click MUI_LobbySpring03/SpriteClose", "click MDL_Damon001", "wait 0.5", "click MUI_LobbySpring03/Icon1", "wait 0.5",
					"click MUI_BackPack01_Item_3001", "wait 0.5");
				GameObject seed = Object.FindObjectOfType<MbDragObj>().gameObject;
				Vector3 from = OnScreen(seed);
				Run("drag " + (int)from.x + " " + (int)from.y + " 600 300");
				Vector3 placed = seed.transform.position, onScreen = Camera.main.WorldToScreenPoint(placed);
				Assert.True(new Vector2(onScreen.x - 600f, onScreen.y - 300f).magnitude < 5f);
				int coin = Player.Attribute.Coin;
				Run("click MUI_MakeDecision/ButtonYes", "wait 1");
				Assert.Equal(coin - 10, Player.Attribute.Coin);
				Assert.Contains(Object.FindObjectsOfType<MbPlant>(), p => Vector3.Distance(p.transform.position, placed) < 0.01f);
			}
			finally { End(); }
		}
	}
}

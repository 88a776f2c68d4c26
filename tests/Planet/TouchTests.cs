/*
 * Plays a scripted session on the host's planet scene: a tap projected from a world object, menu
 * clicks, and a drag that places a seed. It then checks the menu icons, the drop position, the
 * coin cost and the new plant. End runs in finally so that a failing step still closes the session
 * opened by Start.
 */
using System.Linq;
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
		/// <summary>
		/// Projects the centre of the object's first child collider to screen pixels, which is
		/// where the scripted touch lands.
		/// </summary>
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

				Run("click MUI_LobbySpring03/SpriteClose", "drag 80 150 80 150 0.3", "wait 1", "click MDL_Damon001", "wait 0.5", "click MUI_LobbySpring03/Icon1", "wait 0.5",
					"click MUI_BackPack01_Item_3001", "wait 0.5");
				GameObject seed = Object.FindObjectOfType<MbDragObj>().gameObject;
				Collider seedCollider = seed.GetComponentInChildren<Collider>();     // a point of the seed that nothing hides
				// Tries the collider's centre first, then points at ±0.8 of its half-size along
				// each axis, 27 in all. It keeps the first point that the UI raycast resolves to
				// the seed's own collider.
				float[] k = { 0f, 0.8f, -0.8f };
				Vector3 from = k.SelectMany(x => k.SelectMany(y => k.Select(z => Camera.main.WorldToScreenPoint(seedCollider.bounds.center + Vector3.Scale(seedCollider.bounds.size * 0.5f, new Vector3(x, y, z))))))
					.First(p => UICamera.Raycast(p) == seedCollider.gameObject);
				Run("drag " + (int)from.x + " " + (int)from.y + " 600 300");
				Vector3 placed = seed.transform.position, onScreen = Camera.main.WorldToScreenPoint(placed);
				Assert.True(new Vector2(onScreen.x - 600f, onScreen.y - 300f).magnitude < 5f);
				int coin = Player.Attribute.Coin;
				Run("click MUI_MakeDecision/ButtonYes", "wait 1");
				// Confirming the placement costs 10 coins and leaves a plant within 0.01 of the
				// drop position.
				Assert.Equal(coin - 10, Player.Attribute.Coin);
				Assert.Contains(Object.FindObjectsOfType<MbPlant>(), p => Vector3.Distance(p.transform.position, placed) < 0.01f);
			}
			finally { End(); }
		}
	}
}

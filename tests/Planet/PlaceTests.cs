/*
 * Placement tests: the player's click menu opens the backpack, whose rows and tabs are read as
 * name and price or unlock text; picking a row starts a drag with a confirm dialog, where Yes
 * places the object with a new instance id and takes its price and No drops it; while dragging,
 * presses move the object, and the circle's material and the Yes button show whether the spot is
 * free.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class PlaceTests
	{
		/// <summary>
		/// Checks that the player's menu has only the planting and build icons, picks planting and
		/// returns the open backpack.
		/// </summary>
		static MbUIBackPack01 OpenBackPack()
		{
			PlanetWorld.Click(PlanetWorld.Player);
			Assert.Equal(new[] { "PIC_IconPlant01", "PIC_IconBuild01" }, PlanetWorld.MenuIcons());
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_PLANTING);
			MbUIBackPack01 bag = UnityEngine.Object.FindObjectOfType<MbUIBackPack01>();
			Assert.True(bag != null && bag.gameObject.activeInHierarchy);
			return bag;
		}

		static List<string> Rows(MbUIBackPack01 bag)
		{
			List<string> rows = new List<string>();
			foreach (Transform t in bag.m_ObjPlantListRoot.transform)
			{
				MbUIBackPack01Item item = t.GetComponent<MbUIBackPack01Item>();
				// A row whose price label is off shows its description instead, as the locked
				// sapling's unlock text.
				rows.Add(item.m_LblName.text + "|" + (item.m_LblPrice.enabled ? item.m_LblPrice.text : item.m_LblDesc.text));
			}
			return rows;
		}

		[Fact]
		public void BackPackListsItemsByTabWithPriceAndUnlockLevel()
		{
			PlanetWorld.Build();
			// Level 1 keeps the sapling locked, so its row shows the unlock level.
			CPlayerManager.Instance.MainPlayer.Attribute.Level = 1;
			MbUIBackPack01 bag = OpenBackPack();
			Assert.Equal(new[] { "Wheat Seed(crop)|[FFFFFF]10[-]", "Carrot Seed(crop)|[FFFFFF]12[-]", "Apple Sapling(tree)|Unlocks at level 2" }, Rows(bag));
			// Tab 1 lists only the chick; tab 0 brings back the three rows.
			UICamera.Notify(bag.m_ListStoreFilterObj[1], "OnClick", null);
			Assert.Equal(new[] { "Chick|[FFFFFF]80[-]" }, Rows(bag));
			UICamera.Notify(bag.m_ListStoreFilterObj[0], "OnClick", null);
			Assert.Equal(3, Rows(bag).Count);
		}

		[Fact]
		public void ConfirmPlacesWheatWithANewIdAndCancelAddsNothing()
		{
			PlanetWorld.Build();
			CPlayer player = CPlayerManager.Instance.MainPlayer;
			MbUIBackPack01 bag = OpenBackPack();
			// Row 3001 starts the drag and the confirm dialog and sets the constructing flag.
			UICamera.Notify(bag.m_ObjPlantListRoot.transform.Find("MUI_BackPack01_Item_3001").gameObject, "OnClick", null);
			Frames.Seconds(0.2f);
			MbDragObj drag = UnityEngine.Object.FindObjectOfType<MbDragObj>();
			MbUIMakeDecision decision = UnityEngine.Object.FindObjectOfType<MbUIMakeDecision>();
			Assert.True(drag != null && decision != null);
			Assert.True(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING));

			// The coin and the count of template 201 before the Yes.
			int coin = player.Attribute.Coin, wheats = CSceneSystem.Instance.CreatureStats.GetNum(201);
			UICamera.Notify(decision.m_BtnYes.gameObject, "OnClick", null);
			Frames.Seconds(0.2f);
			Assert.Equal(wheats + 1, CSceneSystem.Instance.CreatureStats.GetNum(201));
			MbPlant placed = UnityEngine.Object.FindObjectOfType<MbPlant>();
			Assert.True(placed.PlantID == 201 && placed.InstID > 1000 && CSceneSystem.Instance.FindPlanetObjectInScene(placed.InstID) != null);
			// 10 is the first row's price, the wheat seed's.
			Assert.Equal(coin - 10, player.Attribute.Coin);
			Assert.False(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING));

			bag = OpenBackPack();
			UICamera.Notify(bag.m_ObjPlantListRoot.transform.Find("MUI_BackPack01_Item_3001").gameObject, "OnClick", null);
			Frames.Seconds(0.2f);
			decision = UnityEngine.Object.FindObjectOfType<MbUIMakeDecision>();
			// No: the count and the coin stay as they were after the first placement, and the drag
			// object is gone.
			UICamera.Notify(decision.m_BtnNo.gameObject, "OnClick", null);
			Frames.Seconds(0.2f);
			Assert.Equal(wheats + 1, CSceneSystem.Instance.CreatureStats.GetNum(201));
			Assert.Equal(coin - 10, player.Attribute.Coin);
			Assert.True(UnityEngine.Object.FindObjectOfType<MbDragObj>() == null);
		}

		// The object follows a press on the planet; the circle and the confirm button tell a free place from
		// one too near another object or out of reach.
		[Fact]
		public void DraggedObjectShowsWhetherThePlaceIsFree()
		{
			PlanetWorld.Build();
			// About 9.99 from the centre (1.5² + 9.88² = 99.86), and 3 units from the first free
			// spot at x = -1.5.
			GameObject carrot = PlanetWorld.Add(202, new Vector3(1.5f, 9.88f, 0f), CServerTime.Now());
			MbUIBackPack01 bag = OpenBackPack();
			UICamera.Notify(bag.m_ObjPlantListRoot.transform.Find("MUI_BackPack01_Item_3001").gameObject, "OnClick", null);
			Frames.Seconds(0.2f);
			MbDragObj drag = UnityEngine.Object.FindObjectOfType<MbDragObj>();
			MbUIMakeDecision decision = UnityEngine.Object.FindObjectOfType<MbUIMakeDecision>();
			Projector circle = MbSceneSystem.MInstance.plantCircle.GetComponent<Projector>();
			// Four presses: a free spot, the carrot's own spot, a spot 3 units toward the camera
			// that counts as out of reach, and another free spot.
			foreach (var c in new[] { Tuple.Create(new Vector3(-1.5f, 9.88f, 0f), true), Tuple.Create(carrot.transform.position, false),
				Tuple.Create(new Vector3(0f, 9.5f, -3f), false), Tuple.Create(new Vector3(-1f, 9.9f, 1f), true) })
			{
				Input.SetMousePosition(Camera.main.WorldToScreenPoint(c.Item1));
				Input.SetMouseButton(0, true);
				EngineHost.Step(0.05f);
				Input.SetMouseButton(0, false);
				EngineHost.Step(0.05f);
				// The dragged object lands within 0.3 of the press.
				Assert.True(Vector3.Distance(drag.transform.position, c.Item1) < 0.3f);
				Assert.Equal(c.Item2, decision.m_BtnYes.isEnabled);
				// The material names come from PlanetWorld's circle: blue when the spot is free,
				// red when it isn't.
				Assert.Equal(c.Item2 ? "blue" : "red", circle.material.name);
			}
		}
	}
}

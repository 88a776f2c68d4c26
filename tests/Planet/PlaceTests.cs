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
				rows.Add(item.m_LblName.text + "|" + (item.m_LblPrice.enabled ? item.m_LblPrice.text : item.m_LblDesc.text));
			}
			return rows;
		}

		[Fact]
		public void BackPackListsItemsByTabWithPriceAndUnlockLevel()
		{
			PlanetWorld.Build();
			CPlayerManager.Instance.MainPlayer.Attribute.Level = 1;
			MbUIBackPack01 bag = OpenBackPack();
			Assert.Equal(new[] { "Wheat Seed(Crop)|[ffffff]10[-]", "Carrot Seed(Crop)|[ffffff]12[-]", "Apple Sapling(Tree)|Unlocks at level 2" }, Rows(bag));
			UICamera.Notify(bag.m_ListStoreFilterObj[1], "OnClick", null);
			Assert.Equal(new[] { "Chick|[ffffff]80[-]" }, Rows(bag));
			UICamera.Notify(bag.m_ListStoreFilterObj[0], "OnClick", null);
			Assert.Equal(3, Rows(bag).Count);
		}

		[Fact]
		public void ConfirmPlacesWheatWithANewIdAndCancelAddsNothing()
		{
			PlanetWorld.Build();
			CPlayer player = CPlayerManager.Instance.MainPlayer;
			MbUIBackPack01 bag = OpenBackPack();
			UICamera.Notify(bag.m_ObjPlantListRoot.transform.GetChild(0).gameObject, "OnClick", null);   // Wheat Seed
			EngineHost.RunSeconds(0.2f);
			MbDragObj drag = UnityEngine.Object.FindObjectOfType<MbDragObj>();
			MbUIMakeDecision decision = UnityEngine.Object.FindObjectOfType<MbUIMakeDecision>();
			Assert.True(drag != null && decision != null);
			Assert.True(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING));

			Console.WriteLine("DBG " + drag.transform.position + " " + decision.IsConfirmEnable + " " + PlanetWorld.Player.transform.position + " " + MbSceneSystem.MInstance.plantCircle.GetComponent<Projector>().material);
			int coin = player.Attribute.Coin, wheats = CSceneSystem.Instance.CreatureStats.GetNum(201);
			UICamera.Notify(decision.m_BtnYes.gameObject, "OnClick", null);
			EngineHost.RunSeconds(0.2f);
			Assert.Equal(wheats + 1, CSceneSystem.Instance.CreatureStats.GetNum(201));
			Assert.Equal(coin - 10, player.Attribute.Coin);
			Assert.False(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONSTRUCTING));

			bag = OpenBackPack();
			UICamera.Notify(bag.m_ObjPlantListRoot.transform.GetChild(0).gameObject, "OnClick", null);
			EngineHost.RunSeconds(0.2f);
			decision = UnityEngine.Object.FindObjectOfType<MbUIMakeDecision>();
			UICamera.Notify(decision.m_BtnNo.gameObject, "OnClick", null);
			EngineHost.RunSeconds(0.2f);
			Assert.Equal(wheats + 1, CSceneSystem.Instance.CreatureStats.GetNum(201));
			Assert.Equal(coin - 10, player.Attribute.Coin);
			Assert.True(UnityEngine.Object.FindObjectOfType<MbDragObj>() == null);
		}
	}
}

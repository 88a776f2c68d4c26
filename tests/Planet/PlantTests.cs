/*
 * Drives the planet world through clicks, menu icons and simulated frames to check a plant's life.
 * It covers growth through its models on a timer, harvesting for items, experience and session
 * events, and speeding up growth. It also covers felling an old tree, which needs an item in
 * stock. Each test starts with PlanetWorld.Build and then works only through that shared world,
 * always clicking an object before reading or choosing its menu icons.
 */
using System;
using System.Collections.Generic;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	/// <summary>
	/// Classes in the "Engine" collection are kept by xUnit from running in parallel, because they
	/// share one engine scene and static managers.
	/// </summary>
	[Collection("Engine")]
	public class PlantTests
	{
		static readonly Vector3 Near = new Vector3(1f, 9.95f, 0f);

		/// <summary>
		/// Filled by _record while it is registered and cleared just before the harvest, so the
		/// assertions see only events from that one harvest.
		/// </summary>
		static List<object> s_events = new List<object>();
		static void _record(CSessionEvent e) { s_events.Add(e); }

		[Fact]
		public void ClickOnRipeWheatHarvestsOutputAndExp()
		{
			PlanetWorld.Build();
			// Planted 25 s in the past, which is beyond the 10 + 5 + 5 s growth traced in the next
			// test, so the wheat is already ripe and harvest is the first icon.
			GameObject wheat = PlanetWorld.Add(201, Near, CServerTime.Now().AddSeconds(-25));
			PlanetWorld.Click(wheat);
			Assert.Equal(new[] { "PIC_IconHarvest01", "PIC_IconFell01", "PIC_IconBuild01" }, PlanetWorld.MenuIcons());

			CPlayer player = CPlayerManager.Instance.MainPlayer;
			int wheatNum = PlanetWorld.Items(5001), exp = player.Attribute.Exp, level = player.Attribute.Level;
			s_events.Clear();
			// Unregistering in finally keeps the static handler off the singleton manager even if
			// the harvest throws; otherwise it would go on collecting events in later tests.
			CSessionEventManager.Instance.RegisterEventHandler(_record);
			try { PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_HARVEST); }
			finally { CSessionEventManager.Instance.UnregisterEventHandler(_record); }

			Assert.Equal(wheatNum + 2, PlanetWorld.Items(5001));
			// Either counter may move, because enough experience can raise the level, after which
			// Exp alone need not be higher.
			Assert.True(player.Attribute.Level > level || player.Attribute.Exp > exp);
			Assert.Contains(s_events, e => e is UserEvent.CItemNumAdd);
			Assert.Contains(s_events, e => e is UserEvent.CSceneHarObj);
			// Harvesting sends the plant back to growing, so its first icon becomes the cooldown
			// one.
			PlanetWorld.Click(wheat);
			Assert.Equal("PIC_IconHarvestCD01", PlanetWorld.MenuIcons()[0]);
		}

		[Fact]
		public void WheatGrowsThroughItsTimesToHarvest()
		{
			PlanetWorld.Build();
			GameObject wheat = PlanetWorld.Add(201, Near, CServerTime.Now());
			Assert.StartsWith("MDL_Wheat01", wheat.transform.GetChild(0).name);
			Frames.Seconds(10.2f, 0.1f);     // grown 10 s -> fruit
			Assert.StartsWith("MDL_Wheat02", wheat.transform.GetChild(0).name);
			// After 10.2 + 9.6 = 19.8 s the wheat is just short of its 20 s, so it still shows
			// cooldown. The further 0.5 s takes it to 20.3 s and ripe.
			Frames.Seconds(9.6f, 0.1f);      // fruit 5 s + mature 5 s
			PlanetWorld.Click(wheat);
			Assert.Equal("PIC_IconHarvestCD01", PlanetWorld.MenuIcons()[0]);
			Frames.Seconds(0.5f, 0.1f);
			PlanetWorld.Click(wheat);
			Assert.Equal("PIC_IconHarvest01", PlanetWorld.MenuIcons()[0]);
		}

		// A billboard over the wheat (the guide's hint) stays through two model swaps, the old model goes, and the
		// new one is a planet object to a tap.
		[Fact]
		public void ModelSwapsKeepTheBillboard()
		{
			PlanetWorld.Build();
			GameObject wheat = PlanetWorld.Add(201, Near, CServerTime.Now().AddSeconds(-25));
			MbBillboardObject.AddBillboardObject(wheat.transform, 1.6f);
			PlanetWorld.Click(wheat);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_HARVEST);     // back to the seedling
			Frames.Seconds(10.2f, 0.1f);                                 // grown again
			Assert.StartsWith("MDL_Wheat02", wheat.transform.GetChild(0).name);
			Assert.Equal(CTagDefine.TAG_PlanetObject, wheat.transform.GetChild(0).tag);
			Assert.True(wheat.transform.Find("Billboard") != null);
			// A single collider shows that the replaced model was removed rather than left beside
			// the new one.
			Assert.Single(wheat.GetComponentsInChildren<Collider>());
		}

		[Fact]
		public void GmSpeedUpShortensGrowthOffline()
		{
			PlanetWorld.Build();
			GameObject wheat = PlanetWorld.Add(201, Near, CServerTime.Now());
			for (int i = 0; i < 9; i++)
			{
				PlanetWorld.Click(wheat);
				PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_RAPIDFIN);
			}
			// After nine speed-ups, 3 s of frames reaches the ripeness that untouched wheat needs
			// 20 s for.
			Frames.Seconds(3f, 0.1f);     // 20 s at ~0.1
			PlanetWorld.Click(wheat);
			Assert.Equal("PIC_IconHarvest01", PlanetWorld.MenuIcons()[0]);
		}

		[Fact]
		public void FellingAnOldTreeNeedsTheAxeAndUsesItUp()
		{
			PlanetWorld.Build();
			GameObject tree = PlanetWorld.Add(601, Near, DateTime.MinValue);
			PlanetWorld.SetItems(8001, 0);
			PlanetWorld.Click(tree);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_CHOPDOWN);
			Assert.Equal("You need a Axe to fell the Old Tree.", MbUIDialogBox.Dialog2.m_LblMsg.text);
			Assert.False(MbUIDialogBox.Dialog2.m_ObjBtn2.activeSelf);
			// When item 8001 is missing only button 1 is shown; pressing it closes the notice and
			// leaves the tree standing.
			UICamera.Notify(MbUIDialogBox.Dialog2.m_ObjBtn1, "OnClick", null);
			Frames.Seconds(0.5f);
			Assert.True(tree.activeInHierarchy);

			PlanetWorld.SetItems(8001, 2);
			int wood = PlanetWorld.Items(5005);
			PlanetWorld.Click(tree);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_CHOPDOWN);
			Assert.Equal("Fell the Old Tree?", MbUIDialogBox.Dialog2.m_LblMsg.text);
			UICamera.Notify(MbUIDialogBox.Dialog2.m_ObjBtn1, "OnClick", null);
			Frames.Seconds(0.5f);
			Assert.False(tree.activeInHierarchy);   // despawned into the pool
			// Felling takes one of item 8001, so two become one, and adds one of item 5005.
			Assert.Equal(1, PlanetWorld.Items(8001));
			Assert.Equal(wood + 1, PlanetWorld.Items(5005));
		}
	}
}

/*
 * Chicken tests on a freshly built planet: each test builds the world, puts one chicken near the
 * top of the sphere with a chosen start time, and drives it through clicks on the spring menu or
 * through fixed engine steps, checking the menu icons, the item bag, the player's exp and the
 * movement controller.
 */
using System;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class AnimalTests
	{
		/// <summary>
		/// About 10.0001 from the centre (9.95² + 1² = 100.0025), so on the radius-10 sphere's
		/// surface near the spawn point at (0, 10, 0).
		/// </summary>
		static readonly Vector3 Near = new Vector3(0f, 9.95f, 1f);

		[Fact]
		public void FeedingNeedsWheatAndUsesIt()
		{
			PlanetWorld.Build();
			GameObject chicken = PlanetWorld.Add(301, Near, DateTime.MinValue);
			// No item 5001 in the bag, so the feed below is refused with the dialog.
			PlanetWorld.SetItems(5001, 0);
			PlanetWorld.Click(chicken);
			Assert.Equal(new[] { "PIC_IconFeed01", "PIC_IconCaress01", "PIC_IconBuild01" }, PlanetWorld.MenuIcons());
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_FEED);
			Assert.True(MbUIDialogBox.Dialog1.gameObject.activeInHierarchy);
			Assert.Equal("You need Wheat to feed the Chicken.", MbUIDialogBox.Dialog1.m_LblMsg.text);
			// Closes the dialog, so the next click opens the menu again.
			UICamera.Notify(MbUIDialogBox.Dialog1.m_ObjBtn1, "OnClick", null);

			PlanetWorld.SetItems(5001, 3);
			PlanetWorld.Click(chicken);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_FEED);
			// 3 before the feed and 2 after: one feed uses one.
			Assert.Equal(2, PlanetWorld.Items(5001));
			PlanetWorld.Click(chicken);
			Assert.Equal("PIC_IconHarvestCD01", PlanetWorld.MenuIcons()[0]);
		}

		[Fact]
		public void MatureChickenHarvestsEggIntoTheBagWithExp()
		{
			PlanetWorld.Build();
			// Started 30 s ago, past the 25 s a chicken needs by the last test's timing (24 s ago
			// is ready in 1 s).
			GameObject chicken = PlanetWorld.Add(301, Near, CServerTime.Now().AddSeconds(-30));
			CPlayer player = CPlayerManager.Instance.MainPlayer;
			int eggs = PlanetWorld.Items(5004), exp = player.Attribute.Exp, level = player.Attribute.Level;
			PlanetWorld.Click(chicken);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_HARVEST);
			Assert.Equal(eggs + 1, PlanetWorld.Items(5004));
			// Either check passes, since a level-up may leave Exp lower than before.
			Assert.True(player.Attribute.Level > level || player.Attribute.Exp > exp);
			PlanetWorld.Click(chicken);                        // hungry again: it can be fed
			Assert.Equal("PIC_IconFeed01", PlanetWorld.MenuIcons()[0]);
		}

		[Fact]
		public void ChickenWalksThenStops()
		{
			PlanetWorld.Build();
			GameObject chicken = PlanetWorld.Add(301, Near, DateTime.MinValue);
			MbGravityCharacterCtrl ctrl = chicken.GetComponent<MbGravityCharacterCtrl>();
			Vector3 start = chicken.transform.position;
			bool walked = false;
			// Up to 110 steps of 0.1 s, 11 s in all, which covers the longest wait of 10 s.
			for (int i = 0; i < 110 && !walked; i++) { EngineHost.Step(0.1f); walked = ctrl.IsMoving(); }
			Assert.True(walked);                               // waits 6-10 s, then walks
			Frames.Seconds(4.5f, 0.1f);
			Assert.False(ctrl.IsMoving());                     // walks 3-4 s, then stops
			Assert.True(Vector3.Distance(start, chicken.transform.position) > 0.3f);
		}

		[Fact]
		public void ChickenReadyForHarvestStandsStill()
		{
			PlanetWorld.Build();
			GameObject chicken = PlanetWorld.Add(301, Near, CServerTime.Now().AddSeconds(-24));   // ready in 1 s
			MbGravityCharacterCtrl ctrl = chicken.GetComponent<MbGravityCharacterCtrl>();
			// 11 s of steps, longer than the 6-10 s idle, and it never moves in any of them.
			for (int i = 0; i < 110; i++) { EngineHost.Step(0.1f); Assert.False(ctrl.IsMoving()); }
		}
	}
}

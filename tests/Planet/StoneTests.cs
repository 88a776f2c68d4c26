/*
 * Breaks a stone through its single-icon menu. Without item 8002 a notice appears and the stone
 * stays, and cancelling the confirmation also keeps it. Confirming removes the stone, spends the
 * item and adds one of item 5006.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class StoneTests
	{
		[Fact]
		public void BreakingAStoneNeedsThePickaxeAndRemovesIt()
		{
			PlanetWorld.Build();
			GameObject stone = PlanetWorld.Add(501, new Vector3(-1f, 9.95f, 0f), DateTime.MinValue);
			PlanetWorld.SetItems(8002, 0);
			PlanetWorld.Click(stone);
			Assert.Equal(new[] { "PIC_IconBrokestone01" }, PlanetWorld.MenuIcons());
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_BROKENSTONE);
			Assert.Equal("You need a Pickaxe to break the Stone.", MbUIDialogBox.Dialog2.m_LblMsg.text);
			UICamera.Notify(MbUIDialogBox.Dialog2.m_ObjBtn1, "OnClick", null);
			Frames.Seconds(0.5f);
			Assert.True(stone.activeInHierarchy);

			// One item is enough to get the confirmation instead of the notice.
			PlanetWorld.SetItems(8002, 1);
			int ore = PlanetWorld.Items(5006);
			PlanetWorld.Click(stone);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_BROKENSTONE);
			Assert.Equal("Break the Stone?", MbUIDialogBox.Dialog2.m_LblMsg.text);
			UICamera.Notify(MbUIDialogBox.Dialog2.m_ObjBtn2, "OnClick", null);      // cancel keeps it
			Frames.Seconds(0.5f);
			Assert.True(stone.activeInHierarchy);
			PlanetWorld.Click(stone);
			PlanetWorld.ChooseIcon(MbMUILobbySpring.EMenuType.E_BROKENSTONE);
			UICamera.Notify(MbUIDialogBox.Dialog2.m_ObjBtn1, "OnClick", null);
			Frames.Seconds(0.5f);
			Assert.False(stone.activeInHierarchy);
			// The single item 8002 is used up by the break, leaving none.
			Assert.Equal(0, PlanetWorld.Items(8002));
			Assert.Equal(ore + 1, PlanetWorld.Items(5006));
		}
	}
}

using GameLogic;
using UnityEngine;
using Xunit;
using static Tests.Lobby.LobbySession;
using Host.Scenes;

namespace Tests.Lobby
{
	// In the home: devices open their produce view and answer the guide's unlock check; the trade booth and
	// the deal monitor open from level 3; the warehouse opens through the trade system.
	[Collection("Engine")]
	public class DeviceBoothTests
	{
		[Fact]
		public void DeviceShowsItsProductsBoothAndMonitorOpenFromLevelThree()
		{
			byte level = 0;
			try
			{
				StartIn(Home02.Name, 1, 2, 3, 7);
				level = Player.Attribute.Level;
				Run("click Device01/Model", "wait 0.5");
				Assert.StartsWith("Bakery", Screen("MUI_MultiChoice(Clone)/LabelText"));     // "making ..." while a test bakes
				Assert.Equal("[u]Bread (Wheatx3)", Screen("GridChoice/LabelChoice1"));
				Assert.True(MbProduceSystem.MInstance.IsDeviceUnlocked(MbDevice.S_GetDeviceID(1, 1)));
				Player.Attribute.Level = 2;
				Assert.False(MbProduceSystem.MInstance.IsDeviceUnlocked(MbDevice.S_GetDeviceID(2, 1)));

				Run("click CraftCtrl/TradeBooth", "wait 0.5");
				Assert.False(Shown("UIRoot/MUI_Booth01"));
				Player.Attribute.Level = 3;
				Run("click CraftCtrl/TradeBooth", "wait 0.5");
				Assert.Equal("My booth", Screen("MUI_Booth01(Clone)/LabelTitle"));
				Run("click CraftCtrl/DealMonitor", "wait 0.5");
				Assert.Equal("Deal monitor", Screen("MUI_DialogBox01(Clone)/LabelTitle"));
				MbTradeSystem.MInstance.ShowWareHouse(false);
				EngineHost.Step(0.05f);
				Assert.True(Shown("UIRoot/MUI_Warehouse01"));
			}
			finally { if (level > 0) Player.Attribute.Level = level; End(); }
		}

		// The first entry starts guide 7; a product still baking shows its countdown again after planet -> home.
		[Fact]
		public void HomeEntryStartsItsGuideAndRedrawsABakingDevice()
		{
			try
			{
				StartIn(Home02.Name, 1, 2, 3);
				Assert.True(MbGuideManager.MInstance.IsFollowingGuideNow(CGuideConst.LeaveSpacecraftGuideID));
				CItemSystem.Instance.AddItem(5001, 3);
				Run("click Device01/Model", "wait 0.5", "click GridChoice/LabelChoice1", "wait 0.5");
				Assert.NotNull(Screen("Device01/3DTimeLabel/3DUI/Scale/Label"));
				Application.LoadLevel(SphereField04.Name);
				Frames.Seconds(2f, global::Host.Program.FrameTime);
				Application.LoadLevel(Home02.Name);
				Frames.Seconds(2f, global::Host.Program.FrameTime);
				Assert.NotNull(Screen("Device01/3DTimeLabel/3DUI/Scale/Label"));
			}
			finally { End(); }
		}
	}
}

using GameLogic;
using UnityEngine;
using Xunit;
using static Tests.Lobby.LobbySession;

namespace Tests.Lobby
{
	// Tutorial guides: the first starts on entering the game and its dialog step waits for the click;
	// a finished guide pays its rewards and the next triggers from its event; restrictions hold a
	// trigger back; local progress is kept in PlayerPrefs and merged back.
	[Collection("Engine")]
	public class GuideTests
	{
		[Fact]
		public void FirstGuideStartsOnEnteringItsDialogEndsItAndTheNextFollows()
		{
			try
			{
				Start();
				Assert.True(MbGuideManager.MInstance.IsFollowingGuideNow(CGuideConst.FirstCutsceneGuideID));
				Assert.Single(GameObject.Find("Nonplayers").GetComponentsInChildren<MbNpcBase>());   // the guide's NPC step
				Assert.Equal("Lizzy", Screen("MUI_DialogText(Clone)/SpriteBubble/LabelName"));
				Assert.Equal("Hello Happier, I am Lizzy. Welcome to the planet!", Screen("SpriteBubble/LabelText"));
				int coin = Player.Attribute.Coin;

				Run("click SpriteBubble", "wait 0.5");
				Assert.True(MbGuideManager.MInstance.IsGuideComplete(1));
				Assert.Equal(coin + 100, Player.Attribute.Coin);
				Assert.Equal((coin + 100).ToString(), Screen("MUI_LobbyMain/LabelCoin"));
				Assert.True(MbGuideManager.MInstance.IsFollowingGuideNow(CGuideConst.HarvestCropGuideID));   // triggered by guide 1's end
				MbHintGuideTarget hint = Object.FindObjectOfType<MbHintGuideTarget>();   // its first step marks the wheat
				Assert.Equal(201, hint.GetComponent<MbPlant>().PlantTmpl.Index);
				Assert.Equal(CPrefabFile.MTX_GuideHint, hint.GetComponentInChildren<MbBillboardObject>().TexturePath);
			}
			finally { End(); }
		}

		// Guide 4 triggers on reaching level 4, restricted to after guide 2.
		[Fact]
		public void LevelUpTriggerWaitsForItsRestriction()
		{
			try
			{
				Start(1, 3);
				MbGuideManager.SGuideTrigger levelUp = new MbGuideManager.SGuideTrigger { triggerType = CGuideEnum.ETriggerType.ETT_LEVEL_UP, triggerValue = "4" };
				MbGuideManager.MInstance._triggerEvent(levelUp);
				EngineHost.Step(0.05f);
				Assert.False(MbGuideManager.MInstance.IsFollowingGuideNow(4));

				CGuideSystem.Instance.DebugAddGuideID(2);
				MbGuideManager.MInstance._triggerEvent(new MbGuideManager.SGuideTrigger { triggerType = CGuideEnum.ETriggerType.ETT_LEVEL_UP, triggerValue = "5" });
				EngineHost.Step(0.05f);
				Assert.False(MbGuideManager.MInstance.IsFollowingGuideNow(4));
				MbGuideManager.MInstance._triggerEvent(levelUp);
				EngineHost.Step(0.05f);
				Assert.True(MbGuideManager.MInstance.IsFollowingGuideNow(4));
				Run("wait 1");
				Assert.Equal("Feed the chickens with wheat and they lay eggs.", Screen("SpriteBubble/LabelText"));   // its dialog step
				Run("click SpriteBubble", "wait 0.5");
				Assert.True(MbGuideManager.MInstance.IsGuideComplete(4));
			}
			finally { End(); }
		}

		// Guide 2's rewards: 3 wheat and 30 exp.
		[Fact]
		public void FinishedGuidePaysItemAndExpRewards()
		{
			try
			{
				Start(1);
				int wheat = Items(5001), exp = Player.Attribute.Exp;
				byte level = Player.Attribute.Level;
				CGuideSystem.Instance.OnGuideComplete(2);
				Assert.Equal(wheat + 3, Items(5001));
				Assert.True(Player.Attribute.Level > level || Player.Attribute.Exp == exp + 30);
			}
			finally { End(); }
		}

		// Online, a local guide's completion goes to PlayerPrefs under the player's id; loading the
		// server's list merges it back.
		[Fact]
		public void LocalGuideProgressIsKeptInPlayerPrefs()
		{
			try
			{
				Start(1);
				string key = "LOCALGUIDEPROGRESS_" + Player.InstID;
				PlayerPrefs.SetString(key, "");
				CGlobalConfig.Instance.IsNetworking = true;
				CGuideSystem.Instance.AddLocalGuideID(3);
				Assert.Equal("3", PlayerPrefs.GetString(key));

				CGuideSystem.Instance.OnClear();
				CGuideSystem.Instance.LoadGuideList("1;2");
				Assert.True(CGuideSystem.Instance.IsContainGuideID(2) && CGuideSystem.Instance.IsContainGuideID(3));
				CGuideSystem.Instance.OnClear();
				CGuideSystem.Instance.LoadGuideList("");        // no guide done on the server yet
				Assert.True(CGuideSystem.Instance.IsContainGuideID(3));
				PlayerPrefs.SetString(key, "");
			}
			finally { CGlobalConfig.Instance.IsNetworking = false; End(); }
		}

		// Guide 15 follows guide 7; once it is done, the lobby lets the fog follow the clock: at night the
		// night fog colour and the light stick.
		[Fact]
		public void LastGuideTurnsOnTheTimeOfDayShift()
		{
			try
			{
				Start(1, 2, 3, 7);
				Run("click SpriteBubble", "wait 0.5");
				Assert.True(MbGuideManager.MInstance.IsGuideComplete(CGuideConst.LastGuideID));
				CServerTime.SetSystemTime(System.DateTime.Today.AddHours(22));
				Run("click ButtonSwitch", "wait 1", "click ButtonSwitch", "wait 1");
				Assert.True(GameObject.Find("Follow Camera").GetComponent<MbPlanetFogCtrl>().IsEnableTimeZoneShift);
				Assert.Equal((Color)new Color32(0, 75, 90, 255), RenderSettings.fogColor);
				Assert.True(Shown("MDL_Dianbang001"));
			}
			finally { CServerTime.SetSystemTime(System.DateTime.Now); End(); }
		}
	}
}

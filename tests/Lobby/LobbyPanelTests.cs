using UnityEngine;
using Xunit;
using static Tests.Lobby.LobbySession;

namespace Tests.Lobby
{
	// The lobby main panel shows a full stamina bar at the limit, and its buttons reach MbLobbySystem:
	// settings (music kept in PlayerPrefs across starts, sound switched, close back to the main panel),
	// friends (open, close), tasks.
	[Collection("Engine")]
	public class LobbyPanelTests
	{
		[Fact]
		public void SettingsKeepMusicAcrossStartsFriendsOpenAndClose()
		{
			try
			{
				Start(1, 2, 3);
				ushort stamina = Player.Attribute.Stamina;
				Player.Attribute.Stamina = (ushort)CGameConfig.Instance.GetValueInt("player_stamina_max");
				Run("wait 0.2");
				Assert.Equal(1f, UnityEngine.Object.FindObjectOfType<MbMUILobbyMain>().m_SldStamina.value);
				Player.Attribute.Stamina = stamina;
				bool musicOn = CSystemSettings.Instance.MusicOn;
				Run("click UIRoot/MUI_LobbyMain/SpriteSystem", "wait 0.5");
				Assert.Equal(musicOn ? "Off" : "On", Screen("SpriteMusic/LabelMusic"));
				Run("click MUI_Setting01/SpriteMusic", "wait 0.5");
				Assert.Equal(musicOn ? "On" : "Off", Screen("SpriteMusic/LabelMusic"));
				Assert.Equal(!musicOn, CSystemSettings.Instance.MusicOn);
				bool soundOn = CSystemSettings.Instance.SoundOn;
				Run("click MUI_Setting01/SpriteSound", "wait 0.5");
				Assert.Equal(soundOn ? "On" : "Off", Screen("SpriteSound/LabelSound"));
				Assert.Equal(!soundOn, CSystemSettings.Instance.SoundOn);
				Run("click MUI_Setting01/SpriteClose", "wait 0.5");
				Assert.False(Shown("UIRoot/MUI_Setting01"));
				Assert.True(Shown("UIRoot/MUI_LobbyMain"));

				Run("click UIRoot/MUI_LobbyMain/ButtonFriend", "wait 0.5");
				Assert.Equal(4, GameObject.Find("UIRoot/MUI_Friend01(Clone)").GetComponentsInChildren<MbMUIFriend01Item>().Length);
				Run("click MUI_Friend01/SpriteClose", "wait 0.5");
				Assert.False(Shown("UIRoot/MUI_Friend01"));
				Assert.True(Shown("UIRoot/MUI_LobbyMain"));
				Run("click UIRoot/MUI_LobbyMain/ButtonTask", "wait 0.5");
				Assert.True(Shown("UIRoot/MUI_Task01"));

				// the next start reads the setting back from the PlayerPrefs file
				EngineHost.BaseDirectory = EngineHost.BaseDirectory;
				Start(1, 2, 3);
				Assert.Equal(!musicOn, CSystemSettings.Instance.MusicOn);
				Run("click UIRoot/MUI_LobbyMain/SpriteSystem", "wait 0.5");
				Assert.Equal(musicOn ? "On" : "Off", Screen("SpriteMusic/LabelMusic"));
			}
			finally { End(); }
		}
	}
}

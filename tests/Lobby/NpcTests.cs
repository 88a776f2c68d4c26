using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;
using static Tests.Lobby.LobbySession;

namespace Tests.Lobby
{
	// NPCs: spawned at their spawn points once their guide is done; a click starts the talk with the
	// names filled in, the choices show, a choice chains the next dialog or runs its handler (home and
	// back to the planet through the loading scene).
	[Collection("Engine")]
	public class NpcTests
	{
		static GameObject[] Npcs() { return GameObject.Find("Nonplayers").GetComponentsInChildren<MbNpcBase>().Select(n => n.gameObject).ToArray(); }

		[Fact]
		public void TalkShowsNamesAndChoicesChainsAndGoesHomeAndBack()
		{
			try
			{
				Start(1);
				GameObject lizzy = Assert.Single(Npcs());
				Assert.Equal("Lizzy", lizzy.GetComponent<MbNpcBase>().NpcTmpl.Name);
				Assert.True(Vector3.Distance(lizzy.transform.position, GameObject.Find("SpawnList/NpcSpawn01").transform.position) < 1f);

				Run("click Nonplayers/MDL_CFarmer001001", "wait 0.5");
				Assert.Equal("Lizzy", Screen("SpriteBubble/LabelName"));
				Assert.Contains("Happier", Screen("SpriteBubble/LabelText"));
				Run("click SpriteBubble", "wait 0.5");
				Assert.Equal("[u]Tell me more", Screen("GridChoice/LabelChoice2"));
				Run("click GridChoice/LabelChoice2", "wait 0.5");
				Assert.Equal("Feed the chickens with wheat and they lay eggs.", Screen("SpriteBubble/LabelText"));
				Run("click SpriteBubble", "wait 0.2");     // after a talk she may walk off, so talk to her again at once
				Assert.Null(Screen("SpriteBubble/LabelText"));

				// after the harvest guide she offers the way home
				CGuideSystem.Instance.DebugAddGuideID(2);
				Run("click Nonplayers/MDL_CFarmer001001", "wait 0.5", "click SpriteBubble", "wait 0.5");
				Assert.Equal("[u]Take me home", Screen("GridChoice/LabelChoice1"));
				Run("click GridChoice/LabelChoice1", "wait 6");
				Assert.Equal("Home02", Application.loadedLevelName);
				Assert.InRange(GameObject.Find("MDL_Damon001").transform.position.y, -0.1f, 0.1f);     // the player stands on the home's floor
				Run("click BtnBackToPlanet");
				for (int i = 0; i < 12 && Application.loadedLevelName != "SphereField04"; i++) Run("wait 0.5");
				Run("wait 1");     // Lizzy talks within 3 units, and she stands at her spawn point for her first idle (3 s at least)
				Assert.Equal("SphereField04", Application.loadedLevelName);
				Assert.Equal(2, Npcs().Length);
				Assert.True(Vector3.Distance(Npcs()[1].transform.position, GameObject.Find("SpawnList/NpcSpawn02").transform.position) < 1f);
				Run("click Nonplayers/MDL_CFarmer001001", "wait 0.5", "click SpriteBubble", "wait 0.5");   // the talk works in the new scene
				Assert.Equal("[u]Goodbye", Screen("GridChoice/LabelChoice3"));
				Run("click GridChoice/LabelChoice3", "wait 0.5");
				Assert.Null(Screen("GridChoice/LabelChoice3"));
				Vector3 spawned = Npcs()[0].transform.position;
				Run("wait 20");
				Assert.True(Vector3.Distance(Npcs()[0].transform.position, spawned) > 0.3f);   // she walks about
			}
			finally { End(); }
		}

		// Condition 1 always fits; condition 2 fits once guide 2 is done.
		[Fact]
		public void DialogConditionsFollowTheGuides()
		{
			try
			{
				Start(1);
				Assert.True(CNpcDialogCondition.IsConditionFit(1));
				Assert.False(CNpcDialogCondition.IsConditionFit(2));
				Assert.False(CNpcDialogCondition.IsConditionFit(99));
				CGuideSystem.Instance.DebugAddGuideID(2);
				Assert.True(CNpcDialogCondition.IsConditionFit(2));
			}
			finally { End(); }
		}
	}
}

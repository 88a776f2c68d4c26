using PathologicalGames;
using UnityEngine;

namespace Host.Scenes
{
	// What the planet and the home scenes share: the UI root with the guide panel; the systems with the lobby
	// system at the scene's position, then the pools of MbResourceManager (made after the systems, so they are
	// destroyed after them) and the lobby tables (made last, so every system has started when they are loaded).
	// The scene fills in its own values, then calls SceneKit.Finish.
	public static class LobbyScene
	{
		public static GameObject UIRoot()
		{
			GameObject ui = SceneKit.UIRoot();
			GameObject guidePanel = SceneKit.Child(ui, "MUI_GuidePanel");
			guidePanel.AddComponent<UIPanel>();
			guidePanel.AddComponent<MbGuideManager>();
			return ui;
		}

		public static MbLobbySystem Systems(CSceneSystem.EPosition position, GameObject spawnList, out MbSceneSystem sceneSystem)
		{
			SceneKit.Root("ResourceManager").AddComponent<MbResourceManager>();
			SceneKit.Root("EffectSystem").AddComponent<MbEffectSystem>();
			SceneKit.Root("ItemSystem").AddComponent<MbItemSystem>();
			SceneKit.Root("EntitySystem").AddComponent<MbEntitySystem>();
			sceneSystem = SceneKit.Root("SceneSystem").AddComponent<MbSceneSystem>();
			sceneSystem.ObjSpawnList = spawnList.transform;
			sceneSystem.SpawnPoint = spawnList.transform.Find("SpawnPoint");
			SceneKit.Root("TaskSystem").AddComponent<MbTaskSystem>();
			SceneKit.Root("ProduceSystem").AddComponent<MbProduceSystem>();
			SceneKit.Root("TradeSystem").AddComponent<MbTradeSystem>();
			SceneKit.Root("GuideSystem").AddComponent<MbGuideSystem>();
			MbLobbySystem lobby = SceneKit.Root("LobbySystem").AddComponent<MbLobbySystem>();
			lobby.m_currentPosition = position;
			SceneKit.Root("Models").AddComponent<SpawnPool>().poolName = "Models";
			SceneKit.Root("Particles").AddComponent<SpawnPool>().poolName = "Particles";
			SceneKit.Tables(MbTableManager.ETableLoadSceneType.ETLST_LOBBY);
			return lobby;
		}
	}
}

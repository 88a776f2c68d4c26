using UnityEngine;

namespace Host.Scenes
{
	// The home scene: the player's spawn point and one for a guide's NPC, the floor level with them, the main camera, the bakery device (template 1 of
	// the device table), the trade booth and deal monitor, the UI root with the guide panel and MUI_Home01
	// (its button goes back to the planet through Loading01) and the lobby systems at E_HOME (LobbyScene).
	// The lobby script loads MUI_LobbyMain from its prefab.
	public static class Home02
	{
		public const string Name = "Home02";

		public static void Build()
		{
			GameObject spawnList = SceneKit.Root("SpawnList");
			SceneKit.Child(spawnList, "SpawnPoint");
			SceneKit.Child(spawnList, "NpcSpawn01", new Vector3(1f, 0f, 2f));
			BoxCollider floor = SceneKit.Root("Floor").AddComponent<BoxCollider>();
			floor.center = new Vector3(0f, -0.5f, 0f);
			floor.size = new Vector3(20f, 1f, 20f);
			SceneKit.Root("Nonplayers");
			SceneKit.Camera3D(SceneKit.Root("Main Camera", new Vector3(0f, 2f, -5f)));

			GameObject ui = LobbyScene.UIRoot();
			ui.transform.position = new Vector3(0f, -100f, 0f);     // below the floor: the controller stands on any collider, the widgets' too
			GameObject panel = SceneKit.Child(ui, "MUI_Home01");
			panel.AddComponent<MbUIHome01>().m_ObjBackToPlanet = SceneKit.Button(panel, "BtnBackToPlanet", "PIC_Button01", "Planet");

			// the device and the trade booth / deal monitor
			GameObject device = SceneKit.Root("Device01", new Vector3(-2f, 0f, 3f));
			device.AddComponent<MbDevice>().DeviceTemplateID = 1;
			SceneKit.Child(device, "Model").AddComponent<BoxCollider>();
			SceneKit.Child(device, "DeviceIcon", new Vector3(0f, 1.5f, 0f));
			SceneKit.Child(device, "shengchantai_light").AddComponent<Light>().type = LightType.Point;
			GameObject timeLabel = SceneKit.Child(device, "3DTimeLabel", new Vector3(0f, 2f, 0f));
			SceneKit.Label(SceneKit.Child(SceneKit.Child(timeLabel, "3DUI"), "Scale"), "Label", "");
			SceneKit.Child(device, "Dummy01");

			GameObject craft = SceneKit.Root("CraftCtrl");
			MbCraftCtrl craftCtrl = craft.AddComponent<MbCraftCtrl>();
			craftCtrl.objTradeCtrl = SceneKit.Child(craft, "TradeBooth", new Vector3(2f, 0f, 3f));
			craftCtrl.objTradeCtrl.AddComponent<BoxCollider>();
			craftCtrl.objTradeIconCtrl = SceneKit.Child(craftCtrl.objTradeCtrl, "Icon", new Vector3(0f, 1.5f, 0f));
			craftCtrl.objTradeIconCtrl.AddComponent<BoxCollider>();
			craftCtrl.objDealMonitorCtrl = SceneKit.Child(craft, "DealMonitor", new Vector3(3f, 0f, 1f));
			craftCtrl.objDealMonitorCtrl.AddComponent<BoxCollider>();
			craftCtrl.objDealMonitorIconCtrl = SceneKit.Child(craftCtrl.objDealMonitorCtrl, "Icon", new Vector3(0f, 1.5f, 0f));
			craftCtrl.objDealMonitorIconCtrl.AddComponent<BoxCollider>();
			craftCtrl.objDeviceList = new[] { device };

			LobbyScene.Systems(CSceneSystem.EPosition.E_HOME, spawnList, out _);
			SceneKit.Finish();
		}
	}
}

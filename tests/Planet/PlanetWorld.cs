/*
 * Shared setup for the planet tests: each test calls Build first, so tests share no world state.
 * Build resets the engine and every CSingleton instance, loads four tables, builds the sphere with
 * its twelve area vertices, the cameras, the UI root and camera, the pools and the scene system,
 * and spawns the main player at the north pole. The other helpers add creatures as scene data
 * does, read and set bag counts, and click objects and spring-menu icons.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TalriTia.Utility;
using BrivaNex.Utility;
using GameLogic;
using PathologicalGames;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	// The planet's parts the jobs use, joined as the scene joins them: tables, the planet sphere (land, with
	// water south of z = -6) under SceneObjects, the UI root, the model pool, the systems and the main player.
	static class PlanetWorld
	{
		/// <summary>
		/// Set by Build to the object tagged Player after the spawn.
		/// </summary>
		public static GameObject Player;

		// As a new game process: the engine's world and the game's singletons (CSingleton<T>) start again.
		public static void FreshGame()
		{
			EngineHost.Quit();      // OnDestroy: the pools and the sphere areas let go of the last world
			EngineHost.Reset();
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				// A partly loadable assembly still yields its types, with nulls for the ones that
				// failed, hence the null check below.
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				// Walks each type's base chain, and for a closed CSingleton<T> base sets its
				// private static m_instance to null, clearing that singleton.
				foreach (Type t in types)
					for (Type b = t == null ? null : t.BaseType; b != null; b = b.BaseType)
						if (b.IsGenericType && !b.ContainsGenericParameters && b.GetGenericTypeDefinition() == typeof(CSingleton<>))
							b.GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			}
		}

		/// <summary>
		/// Starts from FreshGame, so no earlier world or singleton state is left.
		/// </summary>
		public static void Build()
		{
			FreshGame();
			CTableLoader loader = new GameObject("Tables").AddComponent<CTableLoader>();
			foreach (CTableBase t in new CTableBase[] { CCreatureTable.Instance, CItemTable.Instance, CPlayerlevelTable.Instance, CEffectTable.Instance })
				loader.AddLoadTable(t);
			bool loaded = false;
			loader.StartLoad(() => loaded = true);
			// Up to 20 steps of 0.05 s, 1 s in all, for the load callback; the assert fails the
			// test if it never came.
			for (int i = 0; i < 20 && !loaded; i++) EngineHost.Step(0.05f);
			Assert.True(loaded);

			GameObject scene = new GameObject("SceneObjects");
			GameObject sphere = new GameObject("SphereOut");
			sphere.transform.parent = scene.transform;
			// Radius 10: the positions the tests use are chosen to lie about 10 from the origin.
			// Land and water are the mesh's two materials.
			sphere.AddComponent<MeshFilter>().sharedMesh = global::Host.Scenes.SphereField04.SphereMesh(10f);
			sphere.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "land" }, new Material { name = "water" } };
			sphere.AddComponent<MeshCollider>();
			sphere.AddComponent<MbPlanetTerrainAttr>();
			sphere.AddComponent<MbMagnetic>();
			GameObject sphereRef = new GameObject("SphereRef");
			sphereRef.transform.parent = scene.transform;
			sphereRef.AddComponent<MbSphereRefHandle>();
			// the icosahedron's vertices that split the planet into its 20 areas
			string[] names = { "N01", "Na01", "Na02", "Na03", "Na04", "Na05", "Sa01", "Sa02", "Sa03", "Sa04", "Sa05", "S01" };
			// i = 0 is the north pole and i = 11 the south; 1-5 sit at latitude 26.565° (atan 0.5)
			// every 72°, and 6-10 at -26.565° shifted by 36°, so i = 7 gets longitude 72 + 36 =
			// 108.
			for (int i = 0; i < 12; i++)
			{
				float lat = i == 0 ? 90f : i == 11 ? -90f : i <= 5 ? 26.565f : -26.565f, lon = (i <= 5 ? i - 1 : i - 6) * 72f + (i > 5 ? 36f : 0f);
				GameObject p = new GameObject(names[i]);
				p.transform.parent = sphereRef.transform;
				// Tilts forward by -lat about x, then turns it by -lon about y; lat 90 gives (0,
				// 10, 0).
				p.transform.position = Quaternion.Euler(0f, -lon, 0f) * Quaternion.Euler(-lat, 0f, 0f) * Vector3.forward * 10f;
			}
			new GameObject("Config").AddComponent<MbLobbyConfig>();

			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 15f, -5f);      // behind the player, as the follow camera
			cam.transform.LookAt(new Vector3(0f, 10f, 0f));

			GameObject ui = new GameObject("UIRoot");
			// Layer 5 is Unity's UI layer; the UI camera below renders only that layer (mask 1 <<
			// 5 = 32).
			ui.layer = 5;
			ui.AddComponent<UIPanel>();
			ui.AddComponent<MbUIManager>().m_Obj2DUIRoot = ui;
			GameObject uiCam = new GameObject("UICamera");
			uiCam.transform.parent = ui.transform;
			uiCam.AddComponent<Camera>().orthographic = true;
			uiCam.GetComponent<Camera>().cullingMask = 1 << 5;
			uiCam.AddComponent<UICamera>();
			new GameObject("TableManager").AddComponent<MbTableManager>().m_IsStartLoad = false;
			new GameObject("Lobby").AddComponent<MbLobbySystem>().m_currentPosition = CSceneSystem.EPosition.E_PLANET;

			new GameObject("ModelsPool").AddComponent<SpawnPool>();
			new GameObject("ParticlesPool").AddComponent<SpawnPool>();
			new GameObject("Systems").AddComponent<MbResourceManager>();
			MbSceneSystem scenes = new GameObject("SceneSystem").AddComponent<MbSceneSystem>();
			GameObject circle = new GameObject("ProjectorCircle");
			circle.AddComponent<Projector>();
			MbProjectCircle circleCtrl = circle.AddComponent<MbProjectCircle>();
			circleCtrl.redCircleMat = new Material { name = "red" };
			circleCtrl.blueCircleMat = new Material { name = "blue" };
			// The circle whose red and blue materials PlaceTests reads.
			scenes.plantCircle = circle;

			CPlayerDebug.Instance.DebugInit();
			CSceneSystem.Instance.Position = CSceneSystem.EPosition.E_PLANET;
			CSceneSystem.Instance.CurrentSceneID = 1;
			// Player control on and constructing off, the flags the tests check.
			CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CONTROLPLAYER);
			CHandleFlag.Instance.DelFlag(CHandleFlag.EFlag.ES_CONSTRUCTING);
			CGuideSystem.Instance.DebugAddGuideID(CGuideConst.HarvestCropGuideID);
			// One step lets the new components run before the spawn point is set.
			EngineHost.Step(0.05f);
			scenes.SpawnPoint = new GameObject("SpawnPoint").transform;
			// The north pole on the sphere's surface, where the player spawns.
			scenes.SpawnPoint.position = new Vector3(0f, 10f, 0f);
			scenes.SpawnMainPlayer();
			Player = GameObject.FindGameObjectWithTag("Player");
			// Ties the main player's data to the spawned object.
			CPlayerManager.Instance.MainPlayer.gameObject = Player;
			EngineHost.Step(0.05f);
		}

		// Puts a creature of the template on the planet, as the scene data loads one.
		public static GameObject Add(ushort tmplID, Vector3 pos, DateTime start)
		{
			// A fresh instance id; the area comes from the position on the current planet.
			ulong id = CSceneSystem.GeneratorSceneInstID();
			// start sets the creature's clock: the tests pass DateTime.MinValue, now, or a time
			// some seconds back.
			CPlanetEntity e = CSceneSystem.Instance.AddPlanetObject(id, tmplID, CSceneSystem.Instance.CurrentPlanet.GetAreaID(pos),
				pos, Vector3.zero, Vector3.one, 0, PTBuf.ESceneObjType.E_SCENEOBJ_TYPE_CREATURE, start);
			MbSceneSystem.MInstance.LoadPlanetObject(e);
			// One step lets the loaded object come up before it is returned.
			EngineHost.Step(0.05f);
			return e.gameObject;
		}

		public static int Items(ushort itemID) { return CPlayerManager.Instance.MainPlayer.ItemBag.ItemNums.GetNum(itemID); }

		public static void SetItems(ushort itemID, int num)
		{
			CStatsNum<ushort> nums = CPlayerManager.Instance.MainPlayer.ItemBag.ItemNums;
			int n = nums.GetNum(itemID);
			// Adds or subtracts only the difference: 5 held and 3 asked subtracts 2; equal counts
			// do nothing.
			if (num > n) nums.AddNum(itemID, num - n); else if (num < n) nums.SubNum(itemID, n - num);
		}

		// Clicks an object as NGUI does, then lets the delayed menu open.
		public static void Click(GameObject go, float wait = 0.2f)
		{
			UICamera.Notify(go, "OnClick", null);
			// Waits 0.2 s by default, in 0.05 s steps, for the menu.
			Frames.Seconds(wait, 0.05f);
		}

		// The sprites of the open spring menu's icons, and a click on the icon that shows a sprite.
		static MbMUILobbySpring Menu() { return UnityEngine.Object.FindObjectOfType<MbMUILobbySpring>(); }

		public static List<string> MenuIcons()
		{
			List<string> res = new List<string>();
			MbMUILobbySpring m = Menu();
			// Empty when no menu exists or when it is hidden.
			if (m == null || !m.gameObject.activeInHierarchy) return res;
			// Active icons only, in their list order, which the tests compare as arrays.
			for (int i = 0; i < m.m_listObjIcon.Length; i++)
				if (m.m_listObjIcon[i].activeSelf) res.Add(m.m_listSpriteIcon[i].spriteName);
			return res;
		}

		public static void ChooseIcon(MbMUILobbySpring.EMenuType type)
		{
			MbMUILobbySpring m = Menu();
			string sprite = MbMUILobbySpring.GetMenuSpriteName(type);
			// Clicks the first active icon that shows the type's sprite and steps once; if none is
			// found, the test fails.
			for (int i = 0; i < m.m_listObjIcon.Length; i++)
				if (m.m_listObjIcon[i].activeSelf && m.m_listSpriteIcon[i].spriteName == sprite)
				{
					UICamera.Notify(m.m_listObjIcon[i], "OnClick", null);
					EngineHost.Step(0.05f);
					return;
				}
			Assert.Fail("no icon " + type);
		}
	}
}

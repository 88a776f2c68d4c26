using System.Collections.Generic;
using UnityEngine;

namespace Host.Scenes
{
	// The planet scene: a sphere of radius 10 at the origin (land and water terrain mesh, the 12 icosahedron vertex
	// objects the area math reads), cameras, lights, joysticks, spawn points, the UI root with the guide
	// panel and the lobby systems (LobbyScene). The lobby script loads MUI_LobbyMain from its prefab;
	// MbSceneSystem places the objects of SphereField04.scene.
	public static class SphereField04
	{
		public const string Name = "SphereField04";
		public const float Radius = 10f;

		// Icosahedron vertices in CSphereB's order: north pole, upper ring, lower ring (turned by 36
		// degrees), south pole.
		static readonly string[] s_vertexNames = { "N01", "Na01", "Na02", "Na03", "Na04", "Na05", "Sa01", "Sa02", "Sa03", "Sa04", "Sa05", "S01" };

		public static Vector3 VertexPosition(int index)
		{
			if (index == 0) return new Vector3(0f, Radius, 0f);
			if (index == 11) return new Vector3(0f, -Radius, 0f);
			float lat = Mathf.Atan(0.5f);
			float angle = ((index - 1) % 5 * 72f + (index > 5 ? 36f : 0f)) * Mathf.Deg2Rad;
			float ring = Radius * Mathf.Cos(lat);
			return new Vector3(ring * Mathf.Sin(angle), (index > 5 ? -Radius : Radius) * Mathf.Sin(lat), ring * Mathf.Cos(angle));
		}

		// A UV sphere facing outward; triangles with a centre south of z = -0.6 r form the "water" sub-mesh,
		// the rest the "land" one.
		public static Mesh SphereMesh(float r)
		{
			const int lat = 24, lon = 48;
			List<Vector3> v = new List<Vector3>();
			for (int i = 0; i <= lat; i++)
				for (int j = 0; j <= lon; j++)
				{
					float th = Mathf.PI * i / lat, ph = 2f * Mathf.PI * j / lon;
					v.Add(new Vector3(Mathf.Sin(th) * Mathf.Cos(ph), Mathf.Cos(th), Mathf.Sin(th) * Mathf.Sin(ph)) * r);
				}
			List<int> land = new List<int>(), water = new List<int>();
			for (int i = 0; i < lat; i++)
				for (int j = 0; j < lon; j++)
				{
					int a = i * (lon + 1) + j, b = a + lon + 1;
					foreach (int[] t in new[] { new[] { a, a + 1, b }, new[] { a + 1, b + 1, b } })
						((v[t[0]].z + v[t[1]].z + v[t[2]].z) / 3f < -0.6f * r ? water : land).AddRange(t);
				}
			Mesh mesh = new Mesh();
			mesh.vertices = v.ToArray();
			mesh.subMeshCount = 2;
			mesh.SetTriangles(land.ToArray(), 0);
			mesh.SetTriangles(water.ToArray(), 1);
			mesh.RecalculateBounds();
			return mesh;
		}

		// A point on the surface in a direction, turned to stand on it.
		static GameObject _onSurface(GameObject go, Vector3 direction)
		{
			go.transform.position = direction.normalized * Radius;
			go.transform.rotation = Quaternion.FromToRotation(Vector3.up, direction.normalized);
			return go;
		}

		public static void Build()
		{
			// the planet
			GameObject sceneObjects = SceneKit.Root("SceneObjects");
			GameObject sphereObj = SceneKit.Child(sceneObjects, "SphereObj");
			sphereObj.AddComponent<MbMagnetic>();
			SceneKit.Child(sphereObj, "grass");
			GameObject sphereOut = SceneKit.Child(sceneObjects, "SphereOut");
			sphereOut.tag = CTagDefine.TAG_Terrain;
			sphereOut.AddComponent<MeshFilter>().sharedMesh = SphereMesh(Radius);
			sphereOut.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "land" }, new Material { name = "water" } };
			sphereOut.AddComponent<MeshCollider>();
			sphereOut.AddComponent<MbPlanetTerrainAttr>();
			GameObject sphereRef = SceneKit.Child(sceneObjects, "SphereRef");
			sphereRef.tag = CTagDefine.TAG_TerrainRef;
			sphereRef.AddComponent<MbSphereRefHandle>();
			for (int i = 0; i < s_vertexNames.Length; i++)
				SceneKit.Child(sphereRef, s_vertexNames[i], VertexPosition(i));
			_onSurface(SceneKit.Child(sceneObjects, "Spaceship_repaired"), new Vector3(-0.3f, 1f, -0.2f)).SetActive(false);
			_onSurface(SceneKit.Child(sceneObjects, "Spaceship_bad"), new Vector3(-0.3f, 1f, -0.2f));

			SceneKit.Root("Weather").AddComponent<ParticleSystem>();
			SceneKit.Root("Nonplayers");
			GameObject circle = SceneKit.Root("ProjectorCircle");
			circle.layer = LayerMask.NameToLayer(CLayerDefine.LYR_PROJECTOR);
			MbProjectCircle projectCircle = circle.AddComponent<MbProjectCircle>();
			projectCircle.OutCircle = circle.AddComponent<Projector>();
			projectCircle.InnerCircle = SceneKit.Child(circle, "InnerCircle").AddComponent<Projector>();
			projectCircle.redCircleMat = new Material { name = "red" };
			projectCircle.blueCircleMat = new Material { name = "blue" };

			// spawn points: the main player's, then one for each NPC template (1, 2)
			GameObject spawnList = SceneKit.Root("SpawnList");
			Transform playerSpawn = _onSurface(SceneKit.Child(spawnList, "SpawnPoint"), new Vector3(0.1f, 1f, 0.15f)).transform;
			Transform[] npcSpawns =
			{
				_onSurface(SceneKit.Child(spawnList, "NpcSpawn01"), new Vector3(0.3f, 1f, 0.3f)).transform,
				_onSurface(SceneKit.Child(spawnList, "NpcSpawn02"), new Vector3(-0.3f, 1f, 0.3f)).transform,
			};

			// lights
			Light sun = _light("Sun Light", LightType.Directional, 0.45f);
			Light sun2 = _light("Sun Light2", LightType.Directional, 0.3f);
			Light playerLight = _light("Player Light", LightType.Point, 1.8f);
			Light envLight = _light("Env Light", LightType.Point, 1f);
			envLight.enabled = false;

			// cameras: the god view orbits the planet, the follow view hangs on a pivot that follows the player
			GameObject globalCam = SceneKit.Root("Global Camera", new Vector3(0f, 0f, -40f));
			Camera globalCamera = SceneKit.Camera3D(globalCam);
			globalCam.AddComponent<MbLobbyCameraCtrl>().m_ObjSphereTrans = sceneObjects.transform;
			MbPlanetFogCtrl globalFog = globalCam.AddComponent<MbPlanetFogCtrl>();
			globalFog.IsUnderGodMode = true;
			globalFog.SunLight = sun2;

			GameObject pivot = SceneKit.Root("FollowCameraPivot", playerSpawn.position);
			MbFollowCameraPivot cameraPivot = pivot.AddComponent<MbFollowCameraPivot>();
			GameObject followCam = SceneKit.Child(pivot, "Follow Camera", new Vector3(0f, 3f, -5f));
			followCam.transform.localRotation = Quaternion.Euler(31f, 0f, 0f);      // looks down at the player
			Camera followCamera = SceneKit.Camera3D(followCam);
			followCam.AddComponent<MbFollowCameraCtrl>().m_targetPivot = pivot.transform;
			followCam.AddComponent<MbPlanetFogCtrl>().SunLight = sun;

			MbCameraManager cameras = SceneKit.Root("CameraManager").AddComponent<MbCameraManager>();
			cameras.mCameraList.Add(globalCamera);
			cameras.mCameraList.Add(followCamera);

			// joysticks: left moves the player, right turns the camera
			GameObject joysticks = SceneKit.Root("JoystickMove");
			joysticks.layer = SceneKit.LayerUI;
			SceneKit.Child(joysticks, CGlobalConfig.leftJoystickNameString).AddComponent<EasyJoystick>().joystickName = CGlobalConfig.leftJoystickNameString;
			SceneKit.Child(joysticks, CGlobalConfig.rightJoystickNameString).AddComponent<EasyJoystick>().joystickName = CGlobalConfig.rightJoystickNameString;

			// the UI root with the guide panel
			GameObject ui = LobbyScene.UIRoot();

			MbLobbyConfig config = SceneKit.Root("LobbyConfig").AddComponent<MbLobbyConfig>();
			config.m_Obj3DCamera = globalCamera;
			config.m_ObjUICamera = ui.GetComponentInChildren<Camera>(true);
			config.m_ObjSceneObject = sceneObjects;
			config.m_ObjSphereField = sphereObj;

			// the systems
			MbSceneSystem sceneSystem;
			MbLobbySystem lobby = LobbyScene.Systems(CSceneSystem.EPosition.E_PLANET, spawnList, out sceneSystem);
			sceneSystem.ObjSceneObjRoot = sceneObjects;
			sceneSystem.SpawnPoints = npcSpawns;
			sceneSystem.FollowCameraCtrl = cameraPivot;
			sceneSystem.plantCircle = circle;
			lobby.m_SunLight = sun;
			lobby.m_SunLight2 = sun2;
			lobby.m_PlayerLight = playerLight;
			lobby.m_envLights = new[] { envLight };
			SceneKit.Finish();
		}

		static Light _light(string name, LightType type, float intensity)
		{
			Light light = SceneKit.Root(name).AddComponent<Light>();
			light.type = type;
			light.intensity = intensity;
			return light;
		}
	}
}

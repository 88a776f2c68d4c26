using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	// Helpers for the scene builders. A loaded Unity scene has every object in place, with its inspector
	// values, before the first Awake; here a root is made inactive, filled, and woken by Finish. Roots
	// wake in the order they were made, so the objects that scripts look up in Awake are made first.
	public static class SceneKit
	{
		public const int LayerUI = 5;

		static readonly List<GameObject> s_roots = new List<GameObject>();

		public static GameObject Root(string name, Vector3 position = default(Vector3))
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			go.transform.position = position;
			s_roots.Add(go);
			return go;
		}

		public static GameObject Child(GameObject parent, string name, Vector3 localPosition = default(Vector3))
		{
			GameObject go = new GameObject(name);
			go.layer = parent.layer;
			go.transform.parent = parent.transform;
			go.transform.localPosition = localPosition;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			return go;
		}

		// Wakes the roots made since the last Finish (Awake, OnEnable); Start follows on the next frame.
		public static void Finish()
		{
			GameObject[] roots = s_roots.ToArray();
			s_roots.Clear();
			foreach (GameObject go in roots)
				if (go != null) go.SetActive(true);
		}

		// The NGUI root of a scene: MbUIManager with the 2D root (the root itself) and the UI camera.
		public static GameObject UIRoot()
		{
			GameObject root = Root("UIRoot");
			root.layer = LayerUI;
			root.AddComponent<UIPanel>();
			MbUIManager manager = root.AddComponent<MbUIManager>();
			manager.m_Obj2DUIRoot = root;
			GameObject cam = Child(root, "Camera");
			Camera camera = cam.AddComponent<Camera>();
			camera.orthographic = true;
			camera.orthographicSize = 1f;
			camera.cullingMask = 1 << LayerUI;
			camera.clearFlags = CameraClearFlags.Depth;
			camera.depth = 1f;
			cam.AddComponent<UICamera>();
			return root;
		}

		// A scene camera (tagged MainCamera, with its audio source); its UICamera sends NGUI's events to the
		// colliders under a touch, the UI layer left to the UI camera.
		public static Camera Camera3D(GameObject go)
		{
			go.tag = "MainCamera";
			Camera camera = go.AddComponent<Camera>();
			camera.fieldOfView = 60f;
			Child(go, "Audio Source").AddComponent<AudioSource>().loop = true;
			go.AddComponent<UICamera>().eventReceiverMask = ~(1 << LayerUI);
			return camera;
		}

		public static UILabel Label(GameObject parent, string name, string text, bool active = true)
		{
			UILabel label = Child(parent, name).AddComponent<UILabel>();
			label.text = text;
			label.gameObject.SetActive(active);
			return label;
		}

		public static UISprite Sprite(GameObject parent, string name, string spriteName)
		{
			UISprite sprite = Child(parent, name).AddComponent<UISprite>();
			sprite.spriteName = spriteName;
			return sprite;
		}

		// A clickable sprite (NGUI sends clicks to objects with a collider), with an optional caption.
		public static GameObject Button(GameObject parent, string name, string spriteName, string caption = null)
		{
			GameObject go = Sprite(parent, name, spriteName).gameObject;
			go.AddComponent<BoxCollider>().size = new Vector3(100f, 40f, 1f);
			if (caption != null) Label(go, "Label", caption);
			return go;
		}

		// The UC SDK's callback object of the first scene (it stays for the later scenes).
		public static void SdkCallback()
		{
			Root(UCGameSdk.CallbackObjectName).AddComponent<MbUCGameSdkCallback>();
		}

		// A tables manager with its loader, loading the given set on Start.
		public static MbTableManager Tables(MbTableManager.ETableLoadSceneType set)
		{
			GameObject go = Root("TableManager");
			go.AddComponent<MbTableLoader>();
			MbTableManager tables = go.AddComponent<MbTableManager>();
			tables.m_enumSceneType = set;
			tables.m_IsStartLoad = true;
			return tables;
		}
	}
}

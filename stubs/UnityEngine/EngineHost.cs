// Part of the Unity engine stand-in: the scene (every live GameObject) and the player loop. The host program
// and the tests drive it: Step runs a frame, Reset clears the world, Quit ends the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<AsyncOperation> s_operations = new List<AsyncOperation>();
		static string s_pendingLevel;
		static float s_fixedAccum;
		static string s_baseDirectory;

		// The folder that holds Resources, StreamingAssets and PersistentData (default: beside the program).
		public static string BaseDirectory
		{
			get { return s_baseDirectory ?? AppContext.BaseDirectory; }
			set { s_baseDirectory = value; Resources._ClearCache(); PlayerPrefs._Forget(); }
		}
		public static bool InFrame { get; private set; }
		public static bool QuitRequested { get; private set; }
		// Every GameObject in the scene (prefab templates are not), in creation order.
		public static GameObject[] AllObjects { get { return s_objects.ToArray(); } }
		public static GameObject[] RootObjects { get { return s_objects.FindAll(g => g.transform.parent == null).ToArray(); } }

		// Clears the world, the timers, Time, Input, GUI and the Resources cache. Registered scenes stay.
		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray()) { go.m_destroyed = true; foreach (Component c in go.m_components) c.m_destroyed = true; }
			s_objects.Clear();
			s_destroyQueue.Clear();
			s_operations.Clear();
			Coroutine._Reset();
			InvokeTimer._Reset();
			s_pendingLevel = null;
			s_fixedAccum = 0f;
			QuitRequested = false;
			InFrame = false;
			Time._Reset();
			Input._Reset();
			GUI._Reset();
			Resources._ClearCache();
			Application._Reset();
		}

		// One frame: async operations, FixedUpdate, Start, Update, Invoke timers, coroutines, LateUpdate,
		// OnGUI, end-of-frame coroutines, then the destroys and the level switch asked during the frame.
		public static void Step(float deltaTime)
		{
			if (InFrame) throw new InvalidOperationException("EngineHost.Step called inside a frame");
			InFrame = true;
			try
			{
				Time._Advance(deltaTime);
				Input._BeginFrame();
				foreach (AsyncOperation op in s_operations.ToArray())
					if (op._Tick()) s_operations.Remove(op);

				s_fixedAccum += Time.deltaTime;
				// At most five fixed steps run per frame, and time left over stays in the
				// accumulator for later frames; Unity instead limits catch-up by clamping the
				// frame time to Time.maximumDeltaTime.
				for (int i = 0; i < 5 && s_fixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f; i++)
				{
					s_fixedAccum -= Time.fixedDeltaTime;
					Time.s_inFixedStep = true;
					_Phase("FixedUpdate", true);
					Coroutine._Tick(false, true);
					Time.s_inFixedStep = false;
				}
				for (int i = 0; i < 10 && _Phase("Start", false) > 0; i++) { }
				_Phase("Update", true);
				InvokeTimer._Tick();
				Coroutine._Tick(false, false);
				_Phase("LateUpdate", true);
				GUI._BeginFrame();
				// OnGUI is called once per frame here, while Unity calls it several times per
				// frame, once for each GUI event such as layout and repaint.
				_Phase("OnGUI", true);
				Coroutine._Tick(true, false);
				_ProcessDestroys(false);
				if (s_pendingLevel != null) { string l = s_pendingLevel; s_pendingLevel = null; _SwitchLevel(l); }
			}
			finally
			{
				Input._EndFrame();
				InFrame = false;
			}
		}

		// Sends OnApplicationQuit to every script, then destroys the world (OnDisable, OnDestroy).
		public static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			foreach (MonoBehaviour mb in _Behaviours(false)) if (!mb.m_destroyed) Messages.Call(mb, "OnApplicationQuit");
			foreach (GameObject go in RootObjects) _DestroyNow(go, false);
		}

		// Calls a message on the enabled scripts of active objects; "Start" calls each script once.
		static int _Phase(string message, bool startedOnly)
		{
			int n = 0;
			foreach (MonoBehaviour mb in _Behaviours(true))
			{
				if (mb.m_destroyed || !mb.isActiveAndEnabled) continue;
				if (message == "Start")
				{
					if (mb.m_started) continue;
					mb.m_started = true;
					n++;
				}
				else if (startedOnly && !mb.m_started) continue;
				if (message == "OnGUI") GUILayout._y = 0f;
				Messages.Call(mb, message);
			}
			return n;
		}

		static List<MonoBehaviour> _Behaviours(bool enabledOnly)
		{
			List<MonoBehaviour> res = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_awoken && (!enabledOnly || mb.m_enabled)) res.Add(mb);
				}
			}
			return res;
		}

		internal static List<GameObject> _Objects() { return s_objects; }
		internal static void _Register(GameObject go) { s_objects.Add(go); }
		internal static void _AddOperation(AsyncOperation op) { s_operations.Add(op); }

		// ---- components and activation ----
		internal static Component _AddComponent(GameObject go, Type type, bool live)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component type that can be added.");
				return null;
			}
			if (type == typeof(Transform)) return go.transform;
			if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.GetComponent(type) != null)
			{
				Debug.LogWarning("Can't add component '" + type.Name + "' because one already exists on " + go.name);
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && go.GetComponent(rc.m_Type0) == null && !rc.m_Type0.IsAbstract) _AddComponent(go, rc.m_Type0, live);
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			c.m_gameObject = go;
			go.m_components.Add(c);
			if (live && go.activeInHierarchy) _Awake(c);
			return c;
		}

		static void _Awake(Component c)
		{
			if (!c.m_awoken)
			{
				c.m_awoken = true;
				Messages.Call(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.m_enabled && !c.m_destroyed && c.m_gameObject.activeInHierarchy) Messages.Call(c, "OnEnable");
		}

		// Awake/OnEnable for a new active hierarchy (Instantiate).
		internal static void _Activate(GameObject go) { _ActivationChanged(go, false); }

		internal static void _ActivationChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			List<GameObject> list = new List<GameObject>();
			_activeSubtree(go.transform, list, true);
			foreach (GameObject g in list)
			{
				if (!now) Coroutine._StopOwnedBy(g);
				foreach (Component c in g.m_components.ToArray())
				{
					if (c.m_destroyed) continue;
					if (now) _Awake(c);
					else if (c.m_awoken && c is Behaviour && ((Behaviour)c).m_enabled) Messages.Call(c, "OnDisable");
				}
			}
		}
		static void _activeSubtree(Transform t, List<GameObject> res, bool top)
		{
			if (!top && !t.gameObject.m_activeSelf) return;
			res.Add(t.gameObject);
			foreach (Transform c in t.m_children.ToArray()) _activeSubtree(c, res, false);
		}

		// ---- destroy ----
		internal static void _QueueDestroy(Object obj, float delay)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void _ProcessDestroys(bool all)
		{
			for (int guard = 0; guard < 10; guard++)
			{
				List<KeyValuePair<Object, float>> due = s_destroyQueue.FindAll(p => all || p.Value <= Time.time);
				if (due.Count == 0) return;
				s_destroyQueue.RemoveAll(p => all || p.Value <= Time.time);
				foreach (var p in due) if (!p.Key.m_destroyed) _DestroyNow(p.Key, false);
			}
		}

		internal static void _DestroyNow(Object obj, bool allowAssets)
		{
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				if (go.m_isAsset && !allowAssets) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
				List<GameObject> all = new List<GameObject>();
				_allSubtree(go.transform, all);
				if (go.activeInHierarchy)
				{
					List<GameObject> active = new List<GameObject>();
					_activeSubtree(go.transform, active, true);
					foreach (GameObject g in active)
						foreach (Component c in g.m_components.ToArray())
							if (c.m_awoken && c is Behaviour && ((Behaviour)c).m_enabled && !c.m_destroyed) Messages.Call(c, "OnDisable");
				}
				foreach (GameObject g in all)
				{
					Coroutine._StopOwnedBy(g);
					foreach (Component c in g.m_components.ToArray())
						if (c.m_awoken && !c.m_destroyed) Messages.Call(c, "OnDestroy");
				}
				if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
				go.transform.m_parent = null;
				foreach (GameObject g in all)
				{
					foreach (Component c in g.m_components) { c.m_destroyed = true; if (c is MonoBehaviour) InvokeTimer._Cancel((MonoBehaviour)c, null); }
					g.m_destroyed = true;
					s_objects.Remove(g);
				}
			}
			else if (comp != null)
			{
				if (comp is Transform) { Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject."); return; }
				GameObject owner = comp.m_gameObject;
				if (owner != null && owner.m_isAsset && !allowAssets) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
				if (owner != null && owner.activeInHierarchy && comp.m_awoken && comp is Behaviour && ((Behaviour)comp).m_enabled) Messages.Call(comp, "OnDisable");
				if (comp.m_awoken) Messages.Call(comp, "OnDestroy");
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null) { mb.StopAllCoroutines(); InvokeTimer._Cancel(mb, null); }
				if (owner != null) owner.m_components.Remove(comp);
				comp.m_destroyed = true;
			}
			else obj.m_destroyed = true;
		}
		static void _allSubtree(Transform t, List<GameObject> res)
		{
			res.Add(t.gameObject);
			foreach (Transform c in t.m_children.ToArray()) _allSubtree(c, res);
		}

		// ---- levels ----
		internal static void _LoadLevel(string name)
		{
			if (!SceneBuilders.Has(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (InFrame) s_pendingLevel = name;
			else _SwitchLevel(name);
		}

		// Destroys every root object that is not DontDestroyOnLoad, then builds the scene.
		internal static void _SwitchLevel(string name)
		{
			_ProcessDestroys(true);
			foreach (GameObject go in RootObjects)
				if (!go.m_dontDestroyOnLoad && !go.m_destroyed) _DestroyNow(go, false);
			Application._SetLevel(name);
			try { SceneBuilders.Get(name)(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}
}

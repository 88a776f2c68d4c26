// Stand-in for the Unity engine's UnityEngine.Object: base of every engine object, with Unity's
// "== null once destroyed" rule, Instantiate (clones a GameObject hierarchy), Destroy and the Find helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId = 1;
		int m_instanceId = s_nextId++;
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		/// <summary>
		/// Equality here is by reference only, so a destroyed object's Equals(null) is false.
		/// Unity's Equals follows the == rule and gives true.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return m_instanceId; }

		static bool _alive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }
		public static bool operator ==(Object x, Object y)
		{
			bool ax = _alive(x), ay = _alive(y);
			if (!ax || !ay) return ax == ay;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return _alive(o); }

		// ---- Instantiate ----
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return _instantiate(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)_instantiate(original, null, null); }

		static Object _instantiate(Object original, Vector3? pos, Quaternion? rot)
		{
			if (!_alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.m_destroyed = false;
				copy.m_instanceId = s_nextId++;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = PrefabCloner.Clone(srcGo, map);
			clone.name = srcGo.name + "(Clone)";
			if (pos.HasValue) clone.transform.position = pos.Value;
			if (rot.HasValue) clone.transform.rotation = rot.Value;
			EngineHost._Activate(clone);
			Object res;
			return map.TryGetValue(original, out res) ? res : clone;
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!_alive(obj)) return;
			EngineHost._QueueDestroy(obj, t);
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (!_alive(obj)) return;
			EngineHost._DestroyNow(obj, allowDestroyingAssets);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity warns about an object that is not a root and leaves it alone. This stub marks
			// the root of its hierarchy instead, so the whole hierarchy is kept.
			if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		// ---- Find ----
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] res = new T[all.Length];
			Array.Copy(all, res, all.Length);
			return res;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> res = new List<Object>();
			foreach (GameObject go in EngineHost._Objects())
			{
				if (!go.activeInHierarchy) continue;
				// For Object or GameObject, only GameObjects are listed, not their components.
				// Unity's FindObjectsOfType(typeof(Object)) also returns components and loaded
				// assets.
				if (type.IsAssignableFrom(typeof(GameObject))) { res.Add(go); continue; }
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c) && !c.m_destroyed) res.Add(c);
			}
			return res.ToArray();
		}
	}
}

// Stand-in for the Unity engine's AssetBundle: a plain holder of named assets. Whoever builds a bundle
// (the ResMgrNative and WWW stand-ins) adds its assets; Load finds them by name (and type); Unload(true)
// destroys them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly List<KeyValuePair<string, Object>> m_assets = new List<KeyValuePair<string, Object>>();

		public AssetBundle() { }

		internal void _Add(string name, Object asset)
		{
			m_assets.Add(new KeyValuePair<string, Object>(name, asset));
		}

		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			foreach (KeyValuePair<string, Object> a in m_assets)
				if (a.Key == name && a.Value != null && type.IsInstanceOfType(a.Value)) return a.Value;
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (KeyValuePair<string, Object> a in m_assets) if (a.Value != null) DestroyImmediate(a.Value, true);
			m_assets.Clear();
		}
	}
}

// Part of the Unity engine stand-in: scenes are engine assets, so the host registers a builder (code that
// creates the scene's GameObjects) under each scene name; Application.LoadLevel calls it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class SceneBuilders
	{
		static readonly List<string> s_names = new List<string>();
		static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();

		// Registers (or replaces) the builder of a scene; the build index is the order of first registration.
		public static void Register(string sceneName, Action build)
		{
			if (!s_builders.ContainsKey(sceneName)) s_names.Add(sceneName);
			s_builders[sceneName] = build;
		}
		public static void Clear() { s_names.Clear(); s_builders.Clear(); }
		public static bool Has(string sceneName) { return sceneName != null && s_builders.ContainsKey(sceneName); }
		public static int IndexOf(string sceneName) { return s_names.IndexOf(sceneName); }
		public static string NameAt(int index) { return index >= 0 && index < s_names.Count ? s_names[index] : null; }
		internal static Action Get(string sceneName) { return s_builders[sceneName]; }
	}
}

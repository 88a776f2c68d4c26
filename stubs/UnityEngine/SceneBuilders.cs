// Part of the Unity engine stand-in: scenes are engine assets, so the host registers a builder (code that
// creates the scene's GameObjects) under each scene name; Application.LoadLevel calls it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class SceneBuilders
	{
		static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();

		// Registers (or replaces) the builder of a scene.
		public static void Register(string sceneName, Action build)
		{
			s_builders[sceneName] = build;
		}
		public static bool Has(string sceneName) { return sceneName != null && s_builders.ContainsKey(sceneName); }
		internal static Action Get(string sceneName) { return s_builders[sceneName]; }
	}
}

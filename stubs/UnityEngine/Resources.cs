// Stand-in for the Unity engine's Resources: loads from the Resources folder beside the program.
// A .prefab file (JSON layout, see PrefabLoader) gives a template GameObject kept outside the scene; text and
// bytes files give a TextAsset; art (or an art path not found) gives a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, string> s_artTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ ".png", "Texture2D" }, { ".jpg", "Texture2D" }, { ".jpeg", "Texture2D" }, { ".tga", "Texture2D" }, { ".psd", "Texture2D" },
			{ ".bmp", "Texture2D" }, { ".gif", "Texture2D" }, { ".tif", "Texture2D" }, { ".exr", "Texture2D" },
			{ ".mat", "Material" }, { ".wav", "AudioClip" }, { ".mp3", "AudioClip" }, { ".ogg", "AudioClip" }, { ".aif", "AudioClip" },
			{ ".anim", "AnimationClip" }, { ".shader", "Shader" }, { ".ttf", "Font" }, { ".otf", "Font" }, { ".controller", "RuntimeAnimatorController" },
		};

		public static string RootPath { get { return Path.Combine(EngineHost.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string[] files = _files(path);
			string prefab = files.FirstOrDefault(f => f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase));
			bool wantsObject = type == typeof(Object);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || (wantsObject && prefab != null))
			{
				if (prefab == null) return null;
				GameObject go = _cached(prefab, () => PrefabLoader.Load(prefab)) as GameObject;
				if (go == null || type == typeof(GameObject) || wantsObject) return go;
				return go.GetComponent(type);
			}
			string file = files.FirstOrDefault(f => !f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase));
			if (type == typeof(TextAsset) || (wantsObject && file != null && !s_artTypes.ContainsKey(Path.GetExtension(file))))
			{
				if (file == null) return null;
				return _cached(file + "|TextAsset", () => new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)));
			}
			if (wantsObject)
			{
				if (file == null) return null;
				type = PrefabLoader.FindType("UnityEngine." + s_artTypes[Path.GetExtension(file)]);
				if (type == null) return null;
			}
			Type t = type;
			return _cached(Path.Combine(RootPath, path) + "|" + t.FullName, () => Placeholder(t, Path.GetFileName(path)));
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		// The asset is ready after one frame.
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest();
			r.m_asset = Load(path, type);
			r.progress = 0.5f;
			r.m_tick = o => true;
			EngineHost._AddOperation(r);
			return r;
		}

		// A blank object of an engine type (textures, materials, clips ...).
		public static Object Placeholder(Type type, string name)
		{
			if (type == null || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object o = null;
			foreach (ConstructorInfo c in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(c => c.GetParameters().Length))
			{
				try
				{
					object[] args = c.GetParameters().Select(p => p.ParameterType == typeof(string) ? name : p.ParameterType == typeof(int) ? (object)1
						: p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
					o = (Object)c.Invoke(args);
					break;
				}
				catch (Exception) { }
			}
			if (o == null) o = (Object)RuntimeHelpers.GetUninitializedObject(type);
			o.name = name;
			return o;
		}

		static Object _cached(string key, Func<Object> load)
		{
			Object o;
			if (s_cache.TryGetValue(key, out o) && !o.m_destroyed) return o;
			o = load();
			if (o != null) s_cache[key] = o;
			return o;
		}

		// The files <Resources>/<path>.<any extension>, .meta files left out.
		static string[] _files(string path)
		{
			string full = Path.Combine(RootPath, path.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (!Directory.Exists(dir) || name.Length == 0) return new string[0];
			return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)
				&& (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))).OrderBy(f => f).ToArray();
		}

		internal static void _ClearCache() { s_cache.Clear(); }
	}
}

// Stand-in for the Unity engine's PlayerPrefs: int/string values kept in PlayerPrefs.json in persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values;   // value with a type letter in front: i or s

		static string _file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> _values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, string>();
					try
					{
						if (File.Exists(_file)) s_values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_file));
					}
					catch (JsonException e) { Debug.LogWarning("PlayerPrefs: cannot read " + _file + ": " + e.Message); }
				}
				return s_values;
			}
		}

		public static void SetInt(string key, int value) { _set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { _set(key, "s" + value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v = _get(key, 'i');
			return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return _get(key, 's') ?? defaultValue; }
		public static void Save() { File.WriteAllText(_file, JsonSerializer.Serialize(_values)); }

		static string _get(string key, char type)
		{
			string v;
			return _values.TryGetValue(key, out v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
		}
		/// <summary>
		/// Each set writes the file at once, while Unity writes only on Save or when the
		/// application quits.
		/// </summary>
		static void _set(string key, string value) { _values[key] = value; Save(); }
		internal static void _Forget() { s_values = null; }
	}
}

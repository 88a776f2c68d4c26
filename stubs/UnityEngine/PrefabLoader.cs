// Part of the Unity engine stand-in: reads the plain .prefab layout (JSON) into a template GameObject that
// stays outside the scene. Format (see coord RULES): { "name", "tag", "layer", "active", "position",
// "rotation" (euler), "scale", "components": [ { "type", "enabled"?, "fields": {...} } ], "children": [...] }.
// Field values: numbers/bools/strings (enums by name or number), [x,y,z..] for vectors/colours/rects,
// arrays for arrays and lists, "@a/b" for an object or component inside the prefab ("@" = root),
// "res:Path" for an asset loaded with Resources.Load, {..} for a plain serializable class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class PrefabLoader
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		// A type by full name or by global-namespace name, in any loaded assembly (UnityEngine.* tried too).
		internal static Type FindType(string name)
		{
			Type t;
			if (s_types.TryGetValue(name, out t)) return t;
			Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
			foreach (string n in new[] { name, "UnityEngine." + name })
				foreach (Assembly a in asms)
				{
					t = a.GetType(n, false);
					if (t != null) { s_types[name] = t; return t; }
				}
			return null;
		}

		internal static GameObject Load(string file) { return Parse(File.ReadAllText(file), Path.GetFileNameWithoutExtension(file), file); }

		// A template GameObject from the JSON layout; null (with an error logged) when the text is not one.
		internal static GameObject Parse(string json, string defName, string source)
		{
			JsonDocumentOptions opts = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json, opts))
				{
					List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
					GameObject root = _build(doc.RootElement, null, pending, defName);
					foreach (var p in pending) _setMembers(p.Key, p.Value, root, source);
					return root;
				}
			}
			catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is KeyNotFoundException)
			{
				Debug.LogError("Prefab " + source + " is not a valid layout: " + e.Message);
				return null;
			}
		}

		static GameObject _build(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> pending, string defName)
		{
			JsonElement v;
			GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : defName, true);
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
			if (e.TryGetProperty("active", out v)) go.m_activeSelf = v.GetBoolean();
			Transform t = go.transform;
			if (e.TryGetProperty("position", out v)) t.localPosition = (Vector3)Convert(v, typeof(Vector3), null);
			if (e.TryGetProperty("rotation", out v)) t.localRotation = (Quaternion)Convert(v, typeof(Quaternion), null);
			if (e.TryGetProperty("scale", out v)) t.localScale = (Vector3)Convert(v, typeof(Vector3), null);
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			HashSet<Component> claimed = new HashSet<Component>();
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement ce in v.EnumerateArray())
				{
					string tn = ce.GetProperty("type").GetString();
					Type type = FindType(tn);
					if (type == null) { Debug.LogWarning("Prefab " + go.name + ": unknown component type " + tn); continue; }
					Component c = go.m_components.FirstOrDefault(x => x.GetType() == type && !claimed.Contains(x)) ?? go.AddComponent(type);
					if (c == null) continue;
					claimed.Add(c);
					JsonElement f;
					if (ce.TryGetProperty("enabled", out f) && c is Behaviour) ((Behaviour)c).m_enabled = f.GetBoolean();
					if (ce.TryGetProperty("fields", out f)) pending.Add(new KeyValuePair<Component, JsonElement>(c, f));
				}
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement ch in v.EnumerateArray()) _build(ch, t, pending, "GameObject");
			return go;
		}

		static void _setMembers(object target, JsonElement fields, GameObject root, string file)
		{
			foreach (JsonProperty p in fields.EnumerateObject())
			{
				try
				{
					MemberInfo m = _member(target.GetType(), p.Name);
					if (m is FieldInfo) ((FieldInfo)m).SetValue(target, Convert(p.Value, ((FieldInfo)m).FieldType, root));
					else if (m is PropertyInfo) ((PropertyInfo)m).SetValue(target, Convert(p.Value, ((PropertyInfo)m).PropertyType, root));
					else Debug.LogWarning("Prefab " + file + ": " + target.GetType().Name + " has no field " + p.Name);
				}
				catch (Exception ex) { Debug.LogWarning("Prefab " + file + ": cannot set " + target.GetType().Name + "." + p.Name + ": " + ex.Message); }
			}
		}

		/// <summary>
		/// Private fields without [SerializeField] and writable properties are accepted too. Unity
		/// fills only serialized fields from prefab data and runs no property setters while doing
		/// so.
		/// </summary>
		static MemberInfo _member(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members);
				if (f != null && !f.IsInitOnly) return f;
				PropertyInfo p = t.GetProperty(name, Members);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) return p;
			}
			return null;
		}

		// A JSON value as a value of the given type.
		internal static object Convert(JsonElement v, Type t, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			Type nullable = Nullable.GetUnderlyingType(t);
			if (nullable != null) t = nullable;
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t.IsEnum)
				return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
			if (t == typeof(bool)) return v.ValueKind == JsonValueKind.Number ? v.GetDouble() != 0 : v.GetBoolean();
			if (t.IsPrimitive || t == typeof(decimal))
			{
				double d = v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), CultureInfo.InvariantCulture) : v.GetDouble();
				return System.Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
			}
			if (typeof(Object).IsAssignableFrom(t)) return _object(v.GetString(), t, root);
			if (t == typeof(object))
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Number ? (object)v.GetDouble()
					: v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False ? (object)v.GetBoolean() : v.GetRawText();
			if (t.IsArray && v.ValueKind == JsonValueKind.Array)
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(t.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Convert(items[i], t.GetElementType(), root), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && v.ValueKind == JsonValueKind.Array)
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (JsonElement item in v.EnumerateArray()) l.Add(Convert(item, t.GetGenericArguments()[0], root));
				return l;
			}
			if (v.ValueKind == JsonValueKind.Array && t.IsValueType)
			{
				float[] n = v.EnumerateArray().Select(x => (float)x.GetDouble()).ToArray();
				if (t == typeof(Quaternion) && n.Length == 3) return Quaternion.Euler(n[0], n[1], n[2]);
				foreach (ConstructorInfo c in t.GetConstructors())
				{
					ParameterInfo[] ps = c.GetParameters();
					if (ps.Length != n.Length || !ps.All(p => p.ParameterType.IsPrimitive)) continue;
					return c.Invoke(ps.Select((p, i) => System.Convert.ChangeType(n[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				}
			}
			if (v.ValueKind == JsonValueKind.Number)
			{
				MethodInfo imp = t.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == t
					&& m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(int));
				if (imp != null) return imp.Invoke(null, new object[] { v.GetInt32() });
			}
			if (v.ValueKind == JsonValueKind.Object)
			{
				object o = Activator.CreateInstance(t, true);
				_setMembers(o, v, root, "(" + t.Name + ")");
				return o;
			}
			throw new FormatException("no conversion of " + v.ValueKind + " to " + t.Name);
		}

		// "@path" inside the prefab, else "res:Path" (or a plain path) through Resources.Load.
		static object _object(string s, Type t, GameObject root)
		{
			if (s.StartsWith("@") && root != null)
			{
				Transform tr = s.Length == 1 ? root.transform : root.transform.Find(s.Substring(1));
				if (tr == null) throw new FormatException("no object " + s + " in the prefab");
				if (t == typeof(GameObject)) return tr.gameObject;
				if (t == typeof(Transform)) return tr;
				if (typeof(Component).IsAssignableFrom(t)) return tr.gameObject.GetComponent(t);
				if (t == typeof(Object)) return tr.gameObject;
				throw new FormatException(s + " is not a " + t.Name);
			}
			return Resources.Load(s.StartsWith("res:") ? s.Substring(4) : s, t);
		}
	}
}

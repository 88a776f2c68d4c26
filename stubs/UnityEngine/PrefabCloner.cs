// Part of the Unity engine stand-in: the copy behind Object.Instantiate. Clones a GameObject hierarchy with its
// components and their fields; references to objects inside the original are pointed at their clones.
// As in Unity, arrays, lists and [Serializable] classes are copied; other objects (dictionaries, delegates,
// plain classes) and readonly fields keep what the new component's constructor gave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class PrefabCloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly MethodInfo s_memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly object Skip = new object();

		internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
		{
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = _cloneTree(src, null, map, pairs);
			foreach (var p in pairs) _copyFields(p.Key, p.Value, map);
			return clone;
		}

		static GameObject _cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			go.isStatic = src.isStatic;
			go.m_activeSelf = src.m_activeSelf;
			Transform t = go.transform, st = src.transform;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			map[src] = go;
			map[st] = t;
			foreach (Component sc in src.m_components)
			{
				if (sc is Transform || sc.m_destroyed) continue;
				Component c;
				try { c = (Component)Activator.CreateInstance(sc.GetType(), true); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); continue; }
				c.m_gameObject = go;
				go.m_components.Add(c);
				map[sc] = c;
				pairs.Add(new KeyValuePair<Component, Component>(sc, c));
			}
			foreach (Transform ch in st.m_children) _cloneTree(ch.gameObject, t, map, pairs);
			return go;
		}

		static void _copyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour) ((Behaviour)dst).m_enabled = ((Behaviour)src).m_enabled;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				_copyDeclared(t, src, dst, map, 0);
		}

		static void _copyDeclared(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			// Private fields are copied whether or not they carry [SerializeField]. Unity's
			// Instantiate copies only serialized fields, so its clones keep constructor values for
			// the rest.
			foreach (FieldInfo f in t.GetFields(Fields))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				object v = _value(f.GetValue(src), f.FieldType, map, depth);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		static object _value(object v, Type declared, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return typeof(Object).IsAssignableFrom(declared) || declared == typeof(string) || declared.IsArray ? null : Skip;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return v;
			if (t.IsValueType) return v;
			// Objects nested past depth 6 keep the constructor's value. Unity's serializer allows
			// deeper nesting before it stops.
			if (v is Delegate || depth > 6) return Skip;
			if (t.IsArray)
			{
				Array a = (Array)v;
				if (a.Rank != 1) return Skip;
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = _value(a.GetValue(i), t.GetElementType(), map, depth + 1);
					r.SetValue(e == Skip ? a.GetValue(i) : e, i);
				}
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t), s = (IList)v;
				foreach (object item in s)
				{
					object e = _value(item, t.GetGenericArguments()[0], map, depth + 1);
					l.Add(e == Skip ? item : e);
				}
				return l;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
			{
				object c = s_memberwise.Invoke(v, null);
				for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
					_copyDeclared(b, v, c, map, depth + 1);
				return c;
			}
			return Skip;
		}
	}
}

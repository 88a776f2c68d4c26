// Stand-in for the Unity engine's Material: a shader and named property values (colours, floats,
// textures, vectors) that it holds and hands back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Shader m_Shader;
		int m_renderQueue = -1;
		Dictionary<string, object> m_props = new Dictionary<string, object>();

		public Material() { }
		public Material(Shader shader) { m_Shader = shader; }
		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_renderQueue = source.m_renderQueue;
			m_props = new Dictionary<string, object>(source.m_props);
			name = source.name;
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
		public int renderQueue { get { return m_renderQueue; } set { m_renderQueue = value; } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return _get("_MainTex_ST_scale", Vector2.one); } set { m_props["_MainTex_ST_scale"] = value; } }

		public bool HasProperty(string propertyName) { return m_props.ContainsKey(propertyName); }
		public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
		public Color GetColor(string propertyName) { return _get(propertyName, Color.white); }
		public void SetFloat(string propertyName, float value) { m_props[propertyName] = value; }
		public float GetFloat(string propertyName) { return _get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)_get(propertyName, 0f); }
		public void SetVector(string propertyName, Vector4 vector) { m_props[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { return _get(propertyName, Vector4.zero); }
		public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return _get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "_ST_offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return _get(propertyName + "_ST_offset", Vector2.zero); }
		public void CopyPropertiesFromMaterial(Material mat) { m_props = new Dictionary<string, object>(mat.m_props); }

		T _get<T>(string key, T fallback)
		{
			object v;
			return m_props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
		}
	}
}

// Stand-in for the Unity engine's Material: named property values (colours, textures) that it holds
// and hands back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> m_props = new Dictionary<string, object>();

		public Material() { }
		/// <summary>
		/// The shader argument is ignored here, while Unity builds the material from that shader.
		/// </summary>
		public Material(Shader shader) { }
		public Material(Material source)
		{
			m_props = new Dictionary<string, object>(source.m_props);
			name = source.name;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
		public Color GetColor(string propertyName) { return _get(propertyName, Color.white); }
		public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return _get<Texture>(propertyName, null); }

		T _get<T>(string key, T fallback)
		{
			object v;
			return m_props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
		}
	}
}

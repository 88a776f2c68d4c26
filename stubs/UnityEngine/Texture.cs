// Stand-in for the Unity engine's Texture: base of the image assets; holds its size and sampling values.
namespace UnityEngine
{
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Texture : Object
	{
		internal int m_width, m_height;
		FilterMode m_filterMode = FilterMode.Bilinear;
		TextureWrapMode m_wrapMode;

		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public FilterMode filterMode { get { return m_filterMode; } set { m_filterMode = value; } }
		public TextureWrapMode wrapMode { get { return m_wrapMode; } set { m_wrapMode = value; } }
	}
}

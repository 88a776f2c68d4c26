// Stand-in for the Unity engine's Texture2D: a picture of width x height colours kept in memory
// (a blank placeholder when loaded as art); nothing is uploaded or drawn.
namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		TextureFormat m_format = TextureFormat.RGBA32;

		// a blank placeholder, as Resources gives for art
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_width = width; m_height = height; m_format = format;
			m_pixels = new Color[width * height];
		}

		public TextureFormat format { get { return m_format; } }

		public Color GetPixel(int x, int y)
		{
			if (m_pixels.Length == 0) return Color.clear;
			x = Mathf.Clamp(x, 0, m_width - 1); y = Mathf.Clamp(y, 0, m_height - 1);
			return m_pixels[y * m_width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = color;
		}
		public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }
		public void SetPixels(Color[] colors) { if (colors != null && colors.Length == m_pixels.Length) m_pixels = (Color[])colors.Clone(); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public bool Resize(int width, int height)
		{
			m_width = width; m_height = height; m_pixels = new Color[width * height];
			return true;
		}
	}
}

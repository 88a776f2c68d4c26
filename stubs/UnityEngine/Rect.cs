// Stand-in for the Unity engine's Rect: a 2D rectangle (x, y, width, height).
using System;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1); }
		public override string ToString()
		{
			IFormatProvider inv = System.Globalization.CultureInfo.InvariantCulture;
			return "(x:" + x.ToString("F2", inv) + ", y:" + y.ToString("F2", inv) + ", width:" + width.ToString("F2", inv) + ", height:" + height.ToString("F2", inv) + ")";
		}
	}
}

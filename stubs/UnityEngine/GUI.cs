// Stand-in for the Unity engine's immediate-mode GUI and GUILayout: nothing is drawn. A Button returns true in
// the frame the left mouse button went down inside its rectangle; Label/Button texts of the last frame are
// kept in GUI.Texts for the host's screen output.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// Texts drawn by OnGUI in the last frame.
		public static readonly List<string> Texts = new List<string>();
		public static bool enabled { get; set; } = true;

		public static void Label(Rect position, string text) { Texts.Add(text); }
		public static bool Button(Rect position, string text)
		{
			Texts.Add("[" + text + "]");
			return enabled && _clicked(position);
		}

		// A click this frame inside the rectangle (GUI rectangles count y from the top of the screen).
		internal static bool _clicked(Rect r)
		{
			if (!Input.GetMouseButtonDown(0)) return false;
			Vector3 m = Input.mousePosition;
			float y = Screen.height - m.y;
			return m.x >= r.x && m.x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
		internal static void _BeginFrame() { Texts.Clear(); GUILayout._y = 0f; }
		internal static void _Reset() { _BeginFrame(); enabled = true; }
	}

	public sealed class GUIStyle
	{
		public GUIStyle() { }
	}

	public sealed class GUILayoutOption
	{
		internal readonly bool m_width;
		internal readonly float m_value;
		internal GUILayoutOption(bool width, float value) { m_width = width; m_value = value; }
	}

	// Lays items out one below the other from the top-left corner of the screen.
	public static class GUILayout
	{
		internal static float _y;
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(true, width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(false, height); }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			GUI.Texts.Add("[" + text + "]");
			return GUI.enabled && GUI._clicked(_next(options));
		}
		static Rect _next(GUILayoutOption[] options)
		{
			float w = 100f, h = 20f;
			foreach (GUILayoutOption o in options) { if (o.m_width) w = o.m_value; else h = o.m_value; }
			Rect r = new Rect(0f, _y, w, h);
			_y += h;
			return r;
		}
	}
}

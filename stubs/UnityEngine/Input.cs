// Stand-in for the Unity engine's Input, Touch and TouchPhase. Nothing reads devices: the host and the tests
// set the state (SetMousePosition, SetMouseButton, PressKey, SetTouches ...) between frames;
// the *Down / *Up queries are true only in the next frame after the state changed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Vector3 s_mouse;
		static Vector3 s_mouseDelta;
		static readonly bool[] s_buttons = new bool[3];
		static readonly HashSet<int> s_btnDownPending = new HashSet<int>(), s_btnUpPending = new HashSet<int>();
		static readonly HashSet<int> s_btnDown = new HashSet<int>(), s_btnUp = new HashSet<int>();
		static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keyDownPending = new HashSet<KeyCode>(), s_keyUpPending = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keyDown = new HashSet<KeyCode>(), s_keyUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_releaseAfterFrame = new HashSet<KeyCode>();
		static Touch[] s_touches = new Touch[0];
		static Vector2 s_scroll, s_scrollPending;

		public static Vector3 mousePosition { get { return s_mouse; } }
		public static Vector2 mouseScrollDelta { get { return s_scroll; } }
		public static int touchCount { get { return s_touches.Length; } }
		public static Touch GetTouch(int index) { return s_touches[index]; }

		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return s_btnDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return s_btnUp.Contains(button); }
		public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_keyDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_keyUp.Contains(key); }

		// Virtual buttons and axes of Unity's default input settings.
		public static bool GetButtonDown(string name) { return _any(name, GetKeyDown); }
		/// <summary>
		/// A button name not in the switch of _any gives false here, while Unity throws an
		/// ArgumentException for a virtual button that is not set up.
		/// </summary>
		public static bool GetButtonUp(string name) { return _any(name, GetKeyUp); }
		/// <summary>
		/// An axis name not listed gives 0 here, while Unity throws an ArgumentException for an
		/// axis that is not set up.
		/// </summary>
		public static float GetAxisRaw(string name)
		{
			switch (name)
			{
				case "Horizontal": return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
				case "Vertical": return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
				case "Mouse X": return s_mouseDelta.x * 0.1f;
				case "Mouse Y": return s_mouseDelta.y * 0.1f;
				case "Mouse ScrollWheel": return s_scroll.y * 0.1f;
				default: return 0f;
			}
		}
		static bool _any(string button, Func<KeyCode, bool> test)
		{
			switch (button)
			{
				case "Horizontal": return test(KeyCode.LeftArrow) || test(KeyCode.RightArrow) || test(KeyCode.A) || test(KeyCode.D);
				case "Vertical": return test(KeyCode.UpArrow) || test(KeyCode.DownArrow) || test(KeyCode.W) || test(KeyCode.S);
				case "Jump": return test(KeyCode.Space);
				case "Fire1": return test(KeyCode.LeftControl) || test(KeyCode.Mouse0);
				case "Fire2": return test(KeyCode.LeftAlt) || test(KeyCode.Mouse1);
				case "Submit": return test(KeyCode.Return);
				case "Cancel": return test(KeyCode.Escape);
				default: return false;
			}
		}

		// ---- for the host and the tests ----
		public static void SetMousePosition(Vector3 position) { s_mouseDelta += position - s_mouse; s_mouse = position; }
		public static void SetMousePosition(float x, float y) { SetMousePosition(new Vector3(x, y, 0f)); }
		public static void SetMouseButton(int button, bool down)
		{
			if (s_buttons[button] == down) return;
			s_buttons[button] = down;
			(down ? s_btnDownPending : s_btnUpPending).Add(button);
			_setKey(KeyCode.Mouse0 + button, down);
		}
		// Presses a key for the next frame; it is released after that frame.
		public static void PressKey(KeyCode key) { _setKey(key, true); s_releaseAfterFrame.Add(key); }
		public static void SetScrollDelta(Vector2 delta) { s_scrollPending += delta; }
		public static void SetTouches(params Touch[] touches) { s_touches = touches ?? new Touch[0]; }
		static void _setKey(KeyCode key, bool down)
		{
			if (down == s_keys.Contains(key)) return;
			if (down) { s_keys.Add(key); s_keyDownPending.Add(key); }
			else { s_keys.Remove(key); s_keyUpPending.Add(key); }
		}

		internal static void _BeginFrame()
		{
			_move(s_btnDownPending, s_btnDown); _move(s_btnUpPending, s_btnUp);
			_move(s_keyDownPending, s_keyDown); _move(s_keyUpPending, s_keyUp);
			s_scroll = s_scrollPending; s_scrollPending = Vector2.zero;
		}
		internal static void _EndFrame()
		{
			s_btnDown.Clear(); s_btnUp.Clear(); s_keyDown.Clear(); s_keyUp.Clear();
			s_mouseDelta = Vector3.zero;
			foreach (KeyCode k in s_releaseAfterFrame) _setKey(k, false);
			s_releaseAfterFrame.Clear();
			for (int i = 0; i < s_touches.Length; i++)
				if (s_touches[i].phase == TouchPhase.Began) s_touches[i].phase = TouchPhase.Stationary;
		}
		static void _move<T>(HashSet<T> from, HashSet<T> to) { to.Clear(); to.UnionWith(from); from.Clear(); }
		internal static void _Reset()
		{
			s_mouse = s_mouseDelta = Vector3.zero;
			Array.Clear(s_buttons, 0, 3);
			s_keys.Clear(); s_releaseAfterFrame.Clear();
			foreach (var s in new[] { s_btnDownPending, s_btnUpPending, s_btnDown, s_btnUp }) s.Clear();
			foreach (var s in new[] { s_keyDownPending, s_keyUpPending, s_keyDown, s_keyUp }) s.Clear();
			s_touches = new Touch[0];
			s_scroll = s_scrollPending = Vector2.zero;
		}
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
}

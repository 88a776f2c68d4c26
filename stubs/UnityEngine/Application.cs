// Stand-in for the Unity engine's Application: level loading through the builders the host registers
// (SceneBuilders), data folders beside the program and platform facts.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";
		// Settable so that a host or test can act as another platform.
		public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string streamingAssetsPath { get { return Path.Combine(EngineHost.BaseDirectory, "StreamingAssets"); } }
		public static string persistentDataPath
		{
			get { string p = Path.Combine(EngineHost.BaseDirectory, "PersistentData"); Directory.CreateDirectory(p); return p; }
		}

		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void _Log(string text, string stack, LogType type)
		{
			logMessageReceived?.Invoke(text, stack, type);
		}

		// The level switch happens at the end of the current frame (at once outside a frame).
		public static void LoadLevel(string name) { EngineHost._LoadLevel(name); }
		// Completes over a few frames (progress rising to 0.9, then 1 once the level is switched).
		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (!SceneBuilders.Has(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			int frames = 0;
			op.m_tick = o =>
			{
				frames++;
				o.progress = Math.Min(0.9f, frames * 0.3f);
				if (frames < 3 || !o.allowSceneActivation) return false;
				EngineHost._SwitchLevel(name);
				return true;
			};
			EngineHost._AddOperation(op);
			return op;
		}
		internal static void _SetLevel(string name) { loadedLevelName = name; }
		internal static void _Reset() { loadedLevelName = ""; }

		// Writes a blank 1x1 PNG (nothing is rendered); a relative name goes into persistentDataPath.
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
		public static void CaptureScreenshot(string filename, int superSize)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGNgYGD4DwABBAEAX+XDSwAAAABJRU5ErkJggg==");
			try { File.WriteAllBytes(path, png); } catch (Exception e) { Debug.LogException(e); }
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, Android = 11, LinuxPlayer = 13, LinuxEditor = 16,
		WebGLPlayer = 17, WP8Player = 20
	}
}

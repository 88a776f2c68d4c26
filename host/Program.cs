using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using Host.Scenes;

namespace Host
{
	// The start: does the Unity engine's part for the game. It registers the scenes the code loads, loads
	// the first one and runs frames while reading commands (from standard input or a --script file).
	public static class Program
	{
		public const float FrameTime = 1f / 30f;

		// Set by Main: each frame then takes its time step of the wall clock, as a phone's frames do (tests run fast frames).
		static bool s_realTime;

		const string Usage = "usage: host [--online] [--resupdate <url>] [--scene <name>] [--script <file>]";
		const string Help = "commands: wait <seconds> | frames <n> | click <path> | input <path> <text> | key <KeyCode> | "
			+ "mouse <x> <y> | mouseclick <x> <y> | touch <x> <y> | drag <x1> <y1> <x2> <y2> [seconds] | "
			+ "pinch <x> <y> <from distance> <to distance> [seconds] | scroll <delta> | joystick <name> <x> <y> | joystickend <name> | "
			+ "button <name> | sdklogin | screen | tree [path] | quit";

		public static int Main(string[] args)
		{
			bool online = false;
			string resUpdate = null, scene = null, script = null;
			for (int i = 0; i < args.Length; i++)
			{
				bool hasValue = i + 1 < args.Length;
				if (args[i] == "--online") online = true;
				else if (args[i] == "--resupdate" && hasValue) resUpdate = args[++i];
				else if (args[i] == "--scene" && hasValue) scene = args[++i];
				else if (args[i] == "--script" && hasValue) script = args[++i];
				else { Console.Error.WriteLine(Usage); return 2; }
			}
			Console.OutputEncoding = Encoding.UTF8;
			s_realTime = true;

			RegisterScenes(resUpdate);
			CGlobalConfig.Instance.IsNetworking = online;
			string first = scene ?? (resUpdate != null ? ResDownload.Name : Scenes.Start.Name);
			if (!SceneBuilders.Has(first))
			{
				Console.Error.WriteLine("unknown scene '" + first + "'");
				return 2;
			}
			Application.LoadLevel(first);
			Console.WriteLine(Help);
			Console.WriteLine(_prompt("started"));

			TextReader input = script != null ? File.OpenText(script) : Console.In;
			string line;
			while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string reply;
				try { reply = Execute(line); }
				catch (Exception e) { reply = "error: " + e.Message; }
				Console.WriteLine(_prompt(reply));
			}
			EngineHost.Quit();
			return 0;
		}

		// Every scene the code loads, the first scenes and one scene per debug component.
		public static void RegisterScenes(string resUpdateAddress)
		{
			SceneBuilders.Register(Scenes.Start.Name, Scenes.Start.Build);
			SceneBuilders.Register(ResDownload.Name, () => ResDownload.Build(resUpdateAddress));
			SceneBuilders.Register(Login01.Name, Login01.Build);
			SceneBuilders.Register(Loading01.Name, Loading01.Build);
			SceneBuilders.Register(SphereField04.Name, SphereField04.Build);
			SceneBuilders.Register(Home02.Name, Home02.Build);
			SceneBuilders.Register(DbgPerformance.Name, DbgPerformance.Build);
			SceneBuilders.Register(DbgTouchPosition.Name, DbgTouchPosition.Build);
			SceneBuilders.Register(DbgPopUpList.Name, DbgPopUpList.Build);
			SceneBuilders.Register(SavePhoto.Name, SavePhoto.Build);
			SceneBuilders.Register(DebugButton.Name, DebugButton.Build);
			SceneBuilders.Register(GameStringLog.Name, GameStringLog.Build);
			SceneBuilders.Register(ExampleEventHandle.Name, ExampleEventHandle.Build);
			SceneBuilders.Register(ProtoBufTest.Name, ProtoBufTest.Build);
			SceneBuilders.Register(StartGame.Name, StartGame.Build);
		}

		// Runs one command; returns the acknowledgement (printed output goes to the console).
		public static string Execute(string line)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			string cmd = w[0].ToLowerInvariant();
			switch (cmd)
			{
				case "wait":
					_run((int)Math.Ceiling(_float(w, 1) / FrameTime - 1e-3));
					return "waited " + w[1] + " s";
				case "frames":
					_run(int.Parse(w[1]));
					return "ran " + w[1] + " frames";
				case "click":
				{
					GameObject go = _find(w, 1);
					string path = PathOf(go);
					HostInput.Run(() => UICamera.Notify(go, "OnClick", null), FrameTime);
					return "clicked " + path;
				}
				case "input":
				{
					GameObject go = _find(w, 1);
					UIInput field = go.GetComponent<UIInput>();
					if (field == null) return "no UIInput on " + PathOf(go);
					string text = _rest(line, 2);
					HostInput.Run(() => field.value = text, FrameTime);
					return "typed into " + PathOf(go);
				}
				case "key":
				{
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
					Input.PressKey(key);
					Step(FrameTime);
					return "pressed " + key;
				}
				case "mouse":
					Input.SetMousePosition(_float(w, 1), _float(w, 2));
					Step(FrameTime);
					return "mouse at " + w[1] + " " + w[2];
				case "mouseclick":
					Input.SetMousePosition(_float(w, 1), _float(w, 2));
					Input.SetMouseButton(0, true);
					Step(FrameTime);
					Input.SetMouseButton(0, false);
					Step(FrameTime);
					return "mouse clicked at " + w[1] + " " + w[2];
				case "touch":
				{
					Vector2 at = new Vector2(_float(w, 1), _float(w, 2));
					_touch(new[] { at }, new[] { at }, 0f);
					return "touched " + w[1] + " " + w[2];
				}
				case "drag":
					_touch(new[] { new Vector2(_float(w, 1), _float(w, 2)) }, new[] { new Vector2(_float(w, 3), _float(w, 4)) }, w.Length > 5 ? _float(w, 5) : 0.5f);
					return "dragged " + w[1] + " " + w[2] + " to " + w[3] + " " + w[4];
				case "pinch":
				{
					// two fingers on either side of the point, from one distance apart to the other
					Vector2 at = new Vector2(_float(w, 1), _float(w, 2)), from = new Vector2(_float(w, 3) / 2f, 0f), to = new Vector2(_float(w, 4) / 2f, 0f);
					_touch(new[] { at - from, at + from }, new[] { at - to, at + to }, w.Length > 5 ? _float(w, 5) : 0.5f);
					return "pinched " + w[3] + " to " + w[4] + " at " + w[1] + " " + w[2];
				}
				case "scroll":
					Input.SetScrollDelta(new Vector2(0f, _float(w, 1)));
					Step(FrameTime);
					return "scrolled " + w[1];
				case "joystick":
				{
					bool ok = false;
					Vector2 axis = new Vector2(_float(w, 2), _float(w, 3));
					HostInput.Run(() => ok = EasyJoystick.SimulateMove(w[1], axis), FrameTime);
					return ok ? "joystick " + w[1] + " moved" : "no usable joystick " + w[1];
				}
				case "joystickend":
				{
					bool ok = false;
					HostInput.Run(() => ok = EasyJoystick.SimulateMoveEnd(w[1]), FrameTime);
					return ok ? "joystick " + w[1] + " released" : "joystick " + w[1] + " was not moving";
				}
				case "button":
				{
					bool ok = false;
					HostInput.Run(() => ok = EasyButton.SimulatePress(w[1]), FrameTime);
					return ok ? "button " + w[1] + " pressed" : "no usable button " + w[1];
				}
				case "sdklogin":
				{
					// The user signs in on the sign-in SDK's own login screen, which the game opened (the stand-in answers a frame later).
					bool ok = false;
					HostInput.Run(() => ok = UCGameSdk.AnswerLogin(), FrameTime);
					return ok ? "sdk login answered" : "no sdk login screen open";
				}
				case "screen":
					foreach (string s in ScreenText()) Console.WriteLine(s);
					return "screen";
				case "tree":
				{
					GameObject go = w.Length > 1 ? _find(w, 1) : null;
					foreach (string s in Tree(go)) Console.WriteLine(s);
					return "tree";
				}
				case "quit":
					EngineHost.Quit();
					return "quit";
				case "help":
					return Help;
				default:
					return "unknown command '" + cmd + "'; " + Help;
			}
		}

		// Runs one frame; in real time it lasts deltaTime of the wall clock.
		public static void Step(float deltaTime)
		{
			long start = Stopwatch.GetTimestamp();
			EngineHost.Step(deltaTime);
			TimeSpan left = TimeSpan.FromSeconds(deltaTime) - Stopwatch.GetElapsedTime(start);
			if (s_realTime && left > TimeSpan.Zero) Thread.Sleep(left);
		}

		// Runs frames with a real pause each (fast frames a short one), so that background reads (WWW) can finish meanwhile.
		static void _run(int frames)
		{
			for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
			{
				Step(FrameTime);
				if (!s_realTime) Thread.Sleep(2);
			}
		}

		// Fingers (the first with the mouse's left button, as a phone reports it) pressed at from, moved evenly to
		// to over the seconds, then lifted: Began, Moved (Stationary where one stays), Ended.
		static void _touch(Vector2[] from, Vector2[] to, float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
			Vector2[] last = (Vector2[])from.Clone();
			for (int i = 0; i <= frames + 1 && !EngineHost.QuitRequested; i++)
			{
				Touch[] touches = new Touch[from.Length];
				for (int f = 0; f < from.Length; f++)
				{
					Vector2 pos = i == 0 ? from[f] : Vector2.Lerp(from[f], to[f], Math.Min(i, frames) / (float)frames);
					TouchPhase phase = i == 0 ? TouchPhase.Began : i > frames ? TouchPhase.Ended : pos != last[f] ? TouchPhase.Moved : TouchPhase.Stationary;
					touches[f] = new Touch { fingerId = f, position = pos, deltaPosition = pos - last[f], phase = phase, tapCount = 1 };
					last[f] = pos;
				}
				Input.SetTouches(touches);
				Input.SetMousePosition(touches[0].position.x, touches[0].position.y);
				Input.SetMouseButton(0, i <= frames);
				Step(FrameTime);
			}
			Input.SetTouches();
		}

		// The texts of the active labels (path: text), then the GUI labels of the last frame.
		public static List<string> ScreenText()
		{
			List<string> res = new List<string>();
			foreach (GameObject go in EngineHost.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (UILabel label in go.GetComponents<UILabel>())
					if (label.enabled && !string.IsNullOrEmpty(label.text))
						res.Add(PathOf(go) + ": " + label.text.Replace("\n", " | "));
			}
			foreach (string text in GUI.Texts)
				if (!string.IsNullOrEmpty(text)) res.Add("GUI: " + text);
			return res;
		}

		// The active hierarchy (below one object, or all of it), one object a line with its components.
		public static List<string> Tree(GameObject top)
		{
			List<string> res = new List<string>();
			if (top != null) _tree(top.transform, 0, res);
			else foreach (GameObject go in EngineHost.RootObjects) if (go.activeInHierarchy) _tree(go.transform, 0, res);
			return res;
		}

		static void _tree(Transform t, int depth, List<string> res)
		{
			List<string> comps = new List<string>();
			foreach (Component c in t.GetComponents<Component>())
				if (!(c is Transform)) comps.Add(c.GetType().Name);
			res.Add(new string(' ', depth * 2) + t.name + (comps.Count > 0 ? " [" + string.Join(", ", comps) + "]" : ""));
			for (int i = 0; i < t.childCount; i++)
				if (t.GetChild(i).gameObject.activeSelf) _tree(t.GetChild(i), depth + 1, res);
		}

		// An object by path ("UIRoot/MUI_Login01/Button"): from a root or as the end of a longer path, an
		// instance's "(Clone)" suffix left out; active objects first.
		public static GameObject FindPath(string path)
		{
			GameObject found = GameObject.Find(path);
			if (found != null) return found;
			string[] parts = path.Trim('/').Split('/');
			foreach (bool activeOnly in new[] { true, false })
				foreach (GameObject go in EngineHost.AllObjects)
					if ((!activeOnly || go.activeInHierarchy) && _endsWith(go.transform, parts, path.StartsWith("/"))) return go;
			return null;
		}

		static bool _endsWith(Transform t, string[] parts, bool fromRoot)
		{
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || (t.name != parts[i] && t.name != parts[i] + "(Clone)")) return false;
			return !fromRoot || t == null;
		}

		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			return path;
		}

		static GameObject _find(string[] w, int index)
		{
			if (w.Length <= index) throw new ArgumentException("an object path is needed");
			GameObject go = FindPath(w[index]);
			if (go == null) throw new ArgumentException("no object '" + w[index] + "' (try: tree)");
			return go;
		}

		static float _float(string[] w, int index)
		{
			if (w.Length <= index) throw new ArgumentException("a number is needed");
			return float.Parse(w[index], CultureInfo.InvariantCulture);
		}

		// The text after the first n words of the line.
		static string _rest(string line, int n)
		{
			string rest = line.Trim();
			for (int i = 0; i < n; i++)
			{
				int sp = rest.IndexOfAny(new[] { ' ', '\t' });
				rest = sp < 0 ? "" : rest.Substring(sp + 1).TrimStart();
			}
			return rest;
		}

		static string _prompt(string reply)
		{
			return string.Format(CultureInfo.InvariantCulture, "[{0} {1:F2}s] {2}", Application.loadedLevelName, Time.time, reply);
		}
	}
}

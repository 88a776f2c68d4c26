using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;
using HostProgram = global::Host.Program;

namespace Tests.Lobby
{
	// An offline session on the host's planet (or home) scene, driven with the host's commands. The game's
	// singletons live on between tests, so the guides done are set at each start (the first guide
	// plays unless it is among them).
	static class LobbySession
	{
		static int[] s_kept;     // the player's coin, exp and level before the test, put back after it

		public static void Start(params ushort[] guidesDone) { StartIn(global::Host.Scenes.SphereField04.Name, guidesDone); }

		public static void StartIn(string scene, params ushort[] guidesDone)
		{
			EngineHost.Quit();
			EngineHost.Reset();
			CGlobalConfig.Instance.IsNetworking = false;
			HostProgram.RegisterScenes(null);
			CGuideSystem.Instance.OnClear();
			if (CPlayerManager.Instance.MainPlayer != null) CPlayerManager.Instance.MainPlayer.Attribute.GuideProgress = "";
			CPlayerDebug.Instance.DebugInit();
			if (s_kept == null) s_kept = new[] { Player.Attribute.Coin, Player.Attribute.Exp, Player.Attribute.Level };
			foreach (ushort id in guidesDone) CGuideSystem.Instance.DebugAddGuideID(id);
			Application.LoadLevel(scene);
			Frames.Seconds(guidesDone.Contains((ushort)1) ? 2f : 6f, HostProgram.FrameTime);
			Assert.Equal(scene, Application.loadedLevelName);
		}

		public static void End()
		{
			EngineHost.Quit();
			if (s_kept != null) { Player.Attribute.Coin = s_kept[0]; Player.Attribute.Exp = s_kept[1]; Player.Attribute.Level = (byte)s_kept[2]; }
			s_kept = null;
		}

		public static void Run(params string[] lines)
		{
			foreach (string line in lines)
			{
				string reply = HostProgram.Execute(line);
				Assert.False(reply.StartsWith("error") || reply.StartsWith("no "), line + ": " + reply);
			}
		}

		// A click on an object as NGUI sends it, in the next frame.
		public static void Click(GameObject go)
		{
			global::Host.HostInput.Run(() => UICamera.Notify(go, "OnClick", null), HostProgram.FrameTime);
			Frames.Seconds(0.5f, HostProgram.FrameTime);
		}

		// The text of the active label whose path ends with path, null when none shows.
		public static string Screen(string path)
		{
			string line = HostProgram.ScreenText().FirstOrDefault(s => s.Contains(path + ": "));
			return line == null ? null : line.Substring(line.IndexOf(path + ": ") + path.Length + 2);
		}

		public static bool Shown(string path) { GameObject go = HostProgram.FindPath(path); return go != null && go.activeInHierarchy; }

		public static CPlayer Player { get { return CPlayerManager.Instance.MainPlayer; } }
		public static int Items(ushort id) { return Player.ItemBag.ItemNums.GetNum(id); }
	}
}

/*
 * Boot-stage tests that drive the engine frame by frame through EngineHost. They cover four flows:
 * the resource update against a local HTTP server, SDK init and login answers reaching the dialog
 * box, the start button's delayed planet load, and the protobuf demo's write and read. Each test
 * calls EngineHost.Reset first. Tests that point BaseDirectory at a TempDir restore it to null and
 * delete the directory in their finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TalriTia.Utility;
using UnityEngine;
using Xunit;

namespace Tests.Boot
{
	/// <summary>
	/// xUnit runs the tests of one collection one after another, so tests sharing the engine's
	/// static state never overlap.
	/// </summary>
	[Collection("Engine")]
	public class BootTests
	{
		// Runs frames (with a short real pause for the background WWW reads) until done() or 10 s.
		static void RunUntil(Func<bool> done)
		{
			// A timeout returns quietly, so callers must assert on the state themselves
			// afterwards.
			for (int i = 0; i < 1000 && !done(); i++) { EngineHost.Step(0.05f); Thread.Sleep(10); }
		}

		static void Click(float x, float y)
		{
			// GUI positions count y from the top while mouse input counts from the bottom, hence
			// the flip.
			Input.SetMousePosition(x, Screen.height - y);
			Input.SetMouseButton(0, true);
			// The button is held for one frame and released on the next, so both the press and the
			// release are seen.
			EngineHost.Step(0.05f);
			Input.SetMouseButton(0, false);
			EngineHost.Step(0.05f);
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));
			// StreamingAssets must exist because tests place resver.txt and person.bin under it.
			Directory.CreateDirectory(Path.Combine(dir, "StreamingAssets"));
			return dir;
		}

		[Fact]
		public void ResourceUpdateDownloadsChangedFilesThenLoadsLogin()
		{
			EngineHost.Reset();
			string dir = TempDir();
			EngineHost.BaseDirectory = dir;
			HttpListener server = null;
			try
			{
				bool built = false;
				SceneBuilders.Register("Login01", () => built = true);
				string group = MbResourceManager.CurPlatformPackDir;
				// Binding to port 0 lets the OS choose a free port; the probe is stopped so
				// HttpListener can take that port.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				string address = "http://127.0.0.1:" + port + "/publisher/";

				// No server: the error text stays and nothing loads.
				GameObject go = new GameObject("ResDownload");
				go.AddComponent<MbResDownload>().DownloadAddress = address;
				// Nothing listens on the port yet, so the download fails. The extra five frames
				// then confirm that Login01 is still not built.
				RunUntil(() => GUI.Texts.Any(t => t != null && t.Contains("not loaded")));
				Frames.Run(5);
				Assert.Contains(GUI.Texts, t => t != null && t.Contains("not loaded"));
				Assert.False(built);
				UnityEngine.Object.Destroy(go);

				// The shipped list holds an old a.txt; the server has a new a.txt and b.txt.
				Func<string, string> md5 = s => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
				string local = Path.Combine(dir, "StreamingAssets", group);
				Directory.CreateDirectory(local);
				// Each list line is "name size md5"; "old" is 3 bytes.
				File.WriteAllText(Path.Combine(local, "resver.txt"), "a.txt 3 " + md5("old") + "\n");
				// Paths and bodies alternate: an even index holds a path and the next index holds
				// its body.
				string[] files = { "a.txt", "new-a", "sub/b.txt", "bee" };
				// a.txt's hash differs and sub/b.txt is new, so 2 files are fetched, totalling 5 +
				// 3 = 8 bytes, as the size text expects.
				string list = "a.txt 5 " + md5("new-a") + "\nsub/b.txt 3 " + md5("bee") + "\n";
				server = new HttpListener();
				server.Prefixes.Add(address);
				server.Start();
				HttpListener srv = server;
				Task.Run(() =>
				{
					while (srv.IsListening)
					{
						HttpListenerContext ctx;
						try { ctx = srv.GetContext(); } catch { return; }
						// Removes "/publisher/<group>/" to leave the relative file name.
						string path = ctx.Request.Url.AbsolutePath.Substring(("/publisher/" + group + "/").Length);
						int i = Array.IndexOf(files, path);
						// An odd index means a body was requested as a path, which gets a 404.
						string body = path == "resver.txt" ? list : i >= 0 && i % 2 == 0 ? files[i + 1] : null;
						if (body == null) ctx.Response.StatusCode = 404;
						else { byte[] b = Encoding.UTF8.GetBytes(body); ctx.Response.OutputStream.Write(b, 0, b.Length); }
						ctx.Response.Close();
					}
				});

				bool progress = false, size = false;
				go = new GameObject("ResDownload");
				go.AddComponent<MbResDownload>().DownloadAddress = address;
				RunUntil(() =>
				{
					// Either count is accepted, since a step may pass before the text is sampled.
					progress |= GUI.Texts.Contains("have downloaded: 1 / 2") || GUI.Texts.Contains("have downloaded: 0 / 2");
					size |= GUI.Texts.Contains("本次需要更新8B大小的资源！");
					return built;
				});
				Assert.True(built);
				Assert.True(progress && size);
				// Downloads land under PersistentData, not StreamingAssets.
				string down = Path.Combine(dir, "PersistentData", group);
				Assert.Equal("new-a", File.ReadAllText(Path.Combine(down, "a.txt")));
				Assert.Equal("bee", File.ReadAllText(Path.Combine(down, "sub", "b.txt")));
			}
			finally
			{
				// Closing the listener makes GetContext throw, which ends the background loop.
				if (server != null) server.Close();
				EngineHost.BaseDirectory = null;
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void SdkCallbacksReachManagerLoginAndDialogs()
		{
			EngineHost.Reset();
			CSingleton<CGlobalConfig>.Instance.IsNetworking = false;
			// Clears the singleton's private init flag so initialization runs again in this test.
			typeof(CSDKManager).GetField("m_isInit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(CSingleton<CSDKManager>.Instance, false);
			bool loading = false;
			SceneBuilders.Register("Loading01", () => loading = true);
			new GameObject("UIManager").AddComponent<MbUIManager>().m_Obj2DUIRoot = new GameObject("UIRoot2D");
			new GameObject(UCGameSdk.CallbackObjectName).AddComponent<MbUCGameSdkCallback>();
			new GameObject("MbLoginSystem").AddComponent<MbLoginSystem>();
			try
			{
				UCGameSdk.FailInit = true;
				Frames.Run(3);
				MbUIDialogBox box = MbUIDialogBox.Dialog1;
				Assert.False(CSingleton<CSDKManager>.Instance.IsInit);
				Assert.True(box.gameObject.activeInHierarchy);
				Assert.Equal(CLanguageManager.Get("loc_sdk_init_failed"), box.m_LblMsg.text);

				// The dialog's button tries the init again.
				UCGameSdk.FailInit = false;
				UICamera.Notify(box.m_ObjBtn1, "OnClick", null);
				Frames.Run(3);
				Assert.True(CSingleton<CSDKManager>.Instance.IsInit);
				Assert.False(box.gameObject.activeInHierarchy);

				UCGameSdk.FailLogin = true;
				// Login returns true once the request is sent; AnswerLogin then delivers the
				// failure set by FailLogin.
				Assert.True(CSingleton<CSDKManager>.Instance.Login());
				Assert.True(UCGameSdk.AnswerLogin());
				Frames.Run(3);
				Assert.Equal(CLanguageManager.Get("loc_sdk_login_failed"), box.m_LblMsg.text);
				Assert.False(loading);
			}
			finally
			{
				// Resets the static SDK flags so later tests start with both succeeding.
				UCGameSdk.FailInit = UCGameSdk.FailLogin = false;
			}
		}

		[Fact]
		public void StartButtonLoadsPlanetAfterOneSecondOnce()
		{
			EngineHost.Reset();
			int builds = 0;
			SceneBuilders.Register("SphereField04", () => builds++);
			MbUIHud2D01 hud = new GameObject("MUI_Hud2D01").AddComponent<MbUIHud2D01>();
			hud.m_objStartButton = new GameObject("BtnStart");
			new GameObject("StartGame").AddComponent<MbStartGame>().m_uiHud2D = hud;
			EngineHost.Step(0.1f);
			UICamera.Notify(hud.m_objStartButton, "OnClick", null);
			// The second click must not queue a second load; the test expects exactly one build.
			UICamera.Notify(hud.m_objStartButton, "OnClick", null);
			// At a 0.1 s step this runs 8 frames, so with the earlier 0.1 s step about 0.9 s have
			// passed and the build must not have happened yet.
			Frames.Seconds(0.8f, 0.1f);
			Assert.Equal(0, builds);
			Frames.Seconds(1f, 0.1f);
			Assert.Equal(1, builds);
			Assert.Equal("SphereField04", Application.loadedLevelName);
		}

		[Fact]
		public void ProtoBufDemoWritesAndReadsPerson()
		{
			EngineHost.Reset();
			string dir = TempDir();
			EngineHost.BaseDirectory = dir;
			try
			{
				string path = Path.Combine(Application.streamingAssetsPath, "person.bin");
				new GameObject("ProtoBufTest").AddComponent<MbProtoBufTest>();
				EngineHost.Step(0.05f);

				Click(250, 125);
				RunUntil(() => GUI.Texts.Contains(path));
				Assert.Contains(path, GUI.Texts);
				// Before person.bin exists, the read shows the path plus exactly one other
				// message.
				Assert.True(GUI.Texts.Count(t => !string.IsNullOrEmpty(t) && t != path && !t.StartsWith("[")) == 1);

				// The second button writes person.bin, which the next read then shows as ID 1,
				// Name First.
				Click(650, 125);
				Assert.True(File.Exists(path));
				Click(250, 125);
				RunUntil(() => GUI.Texts.Contains("inPerson ID:1, Name:First"));
				Assert.Contains("inPerson ID:1, Name:First", GUI.Texts);
			}
			finally
			{
				EngineHost.BaseDirectory = null;
				Directory.Delete(dir, true);
			}
		}
	}
}

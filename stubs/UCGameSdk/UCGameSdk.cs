// Stand-in for the UC game SDK (a sign-in service; the service itself is not rebuilt). As the real SDK
// does, it answers asynchronously by a Unity message to the callback object: on the frame after initSDK,
// or after the user has answered the SDK's login screen that login opens (AnswerLogin, the host's
// sdklogin), GameObject.Find(CallbackObjectName) gets SendMessage("OnInitResult", bool) or
// SendMessage("OnLoginResult", bool). Login needs a successful init; getSid gives the session id of the
// last successful login. Tests make init or login fail with FailInit / FailLogin.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UCGameSdk
{
	public const string CallbackObjectName = "UCGameSdkCallback";

	// Test switches: the next init / login reports failure while set.
	public static bool FailInit = false;
	public static bool FailLogin = false;

	static bool s_inited;
	static bool s_loginOpen;
	static string s_sid = "";
	static readonly List<KeyValuePair<string, bool>> s_pending = new List<KeyValuePair<string, bool>>();
	static GameObject s_runner;

	class Runner : MonoBehaviour
	{
		void Update()
		{
			if (s_pending.Count == 0) return;
			KeyValuePair<string, bool>[] calls = s_pending.ToArray();
			s_pending.Clear();
			GameObject receiver = GameObject.Find(CallbackObjectName);
			foreach (KeyValuePair<string, bool> call in calls)
			{
				if (receiver == null)
				{
					Debug.LogWarning("UCGameSdk: callback object '" + CallbackObjectName + "' not found for " + call.Key);
					continue;
				}
				receiver.SendMessage(call.Key, call.Value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	static void _post(string message, bool success)
	{
		if (s_runner == null)
		{
			s_runner = new GameObject("UCGameSdk");
			UnityEngine.Object.DontDestroyOnLoad(s_runner);
			s_runner.AddComponent<Runner>();
		}
		s_pending.Add(new KeyValuePair<string, bool>(message, success));
	}

	public static void setLogLevel(int logLevel) { }
	public static void setOrientation(int orientation) { }
	public static void setLoginUISwitch(int loginUISwitch) { }

	public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
	{
		s_inited = !FailInit;
		_post("OnInitResult", s_inited);
	}

	// Opens the SDK's login screen, which waits for the user.
	public static void login(bool enableGameAccount, string gameAccountTitle)
	{
		s_loginOpen = true;
	}

	// The user signs in on the SDK's login screen; false when no login screen is open.
	public static bool AnswerLogin()
	{
		if (!s_loginOpen) return false;
		s_loginOpen = false;
		bool ok = s_inited && !FailLogin;
		if (ok) s_sid = "uc-" + Guid.NewGuid().ToString("N");
		_post("OnLoginResult", ok);
		return true;
	}

	public static string getSid() { return s_sid; }

	// Ends the session: the SDK must be initialized (and signed in) again.
	public static void exitSDK()
	{
		s_inited = s_loginOpen = false;
		s_sid = "";
	}
}

/*
 * Camera tests: one switches the lobby between a god camera orbiting the planet's centre and a
 * follow camera, checking which camera is active, which objects stay shown and which control flag
 * is held, and it drives the god view with a mouse drag and a scroll; the other sets the server
 * clock and checks the fog colour.
 */
using System;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class CameraTests
	{
		/// <summary>
		/// Aims the new camera at the origin, the planet's centre.
		/// </summary>
		static Camera AddCamera(string name, Vector3 pos)
		{
			GameObject go = new GameObject(name);
			go.transform.position = pos;
			go.transform.LookAt(Vector3.zero);
			return go.AddComponent<Camera>();
		}

		[Fact]
		public void SwitchChangesGodAndFollowViewThenGodViewOrbitsAndZooms()
		{
			PlanetWorld.Build();
			// On the side facing the god camera at z = -40; the second one sits at z = 9.97 on the
			// far side.
			GameObject front = PlanetWorld.Add(201, new Vector3(0.5f, 0.5f, -9.97f), CServerTime.Now());
			GameObject back = PlanetWorld.Add(201, new Vector3(0.5f, 0.5f, 9.97f), CServerTime.Now());
			Camera god = AddCamera(CGlobalConfig.mainCameraString, new Vector3(0f, 0f, -40f));
			MbLobbyCameraCtrl orbit = god.gameObject.AddComponent<MbLobbyCameraCtrl>();
			Camera follow = AddCamera(CGlobalConfig.followCameraString, new Vector3(0f, 14f, -4f));
			MbCameraManager cameras = MbCameraManager.MInstance;        // made when the lobby woke
			cameras.mCameraList.Add(god);
			cameras.mCameraList.Add(follow);

			// The first switch leaves the follow view for the god view; the second one below
			// switches back.
			MbLobbySystem.MInstance.SwitchCameraControl();
			Frames.Seconds(0.4f);
			Assert.True(god.gameObject.activeSelf && !follow.gameObject.activeSelf);
			Assert.True(front.activeInHierarchy && !back.activeInHierarchy);    // the areas the god view looks at
			Assert.True(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLCAMERA));
			Assert.False(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER));

			Input.SetMousePosition(400f, 300f);                       // drag to the left: the view turns
			Input.SetMouseButton(0, true);
			EngineHost.Step(0.05f);
			// Moves the mouse 10 px left per 0.05 s step, 100 px in all, with the button held.
			for (int i = 1; i <= 10; i++) { Input.SetMousePosition(400f - 10f * i, 300f); EngineHost.Step(0.05f); }
			Input.SetMouseButton(0, false);
			Frames.Seconds(0.5f);
			Vector3 turned = god.transform.position;
			Assert.True(Mathf.Abs(turned.x) > 1f);
			// The orbit turns the view but keeps it about 40 units from the centre.
			Assert.InRange(turned.magnitude, 39f, 41f);
			Input.SetScrollDelta(new Vector2(0f, -10f));              // scroll back: further out
			Frames.Seconds(2f);
			Assert.True(god.transform.position.magnitude > 42f);

			MbLobbySystem.MInstance.SwitchCameraControl();
			Frames.Seconds(0.4f);
			Assert.True(follow.gameObject.activeSelf && !god.gameObject.activeSelf);
			Assert.True(CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER));
		}

		[Fact]
		public void FogFollowsTheTimeOfDayOfTheServerClock()
		{
			PlanetWorld.Build();
			// The finally puts the server clock back to now, so later tests don't run at the time
			// set here.
			try
			{
				// 22:00 on today's date.
				CServerTime.SetSystemTime(DateTime.Today.AddHours(22));
				MbPlanetFogCtrl fog = Camera.main.gameObject.AddComponent<MbPlanetFogCtrl>();
				fog.IsEnableTimeZoneShift = true;
				Frames.Seconds(0.2f);
				// The cast is needed since fogColor is a Color; Color32 channels become 0-1 values
				// (75 → about 0.294).
				Assert.Equal((Color)new Color32(0, 75, 90, 255), RenderSettings.fogColor);         // night
				CServerTime.SetSystemTime(DateTime.Today.AddHours(12));
				Frames.Seconds(1.2f);
				Assert.Equal((Color)new Color32(60, 175, 255, 255), RenderSettings.fogColor);      // noon
			}
			finally { CServerTime.SetSystemTime(DateTime.Now); }
		}
	}
}

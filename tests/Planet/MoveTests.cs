/*
 * Player movement tests on the built planet: a held touch at the top of the screen and the left
 * joystick each push the player over the sphere, the joystick only while the player is the main
 * one, and moving the player between the poles switches which area objects are shown.
 */
using System;
using System.Collections.Generic;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.Planet
{
	[Collection("Engine")]
	public class MoveTests
	{
		/// <summary>
		/// Sets a single touch of finger 0 and runs one 0.05 s step so the input is read.
		/// </summary>
		static void Touch(TouchPhase phase, float x, float y)
		{
			Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase });
			EngineHost.Step(0.05f);
		}

		[Fact]
		public void TouchMovesThePlayerOverTheSphere()
		{
			PlanetWorld.Build();
			Transform player = PlanetWorld.Player.transform;
			Vector3 start = player.position;
			Touch(TouchPhase.Began, Screen.width / 2f, Screen.height);          // up the screen
			// 20 stationary steps hold the touch for 1 s.
			for (int i = 0; i < 20; i++) Touch(TouchPhase.Stationary, Screen.width / 2f, Screen.height);
			Touch(TouchPhase.Ended, Screen.width / 2f, Screen.height);
			// No touches at all, so the player is no longer pushed.
			Input.SetTouches();
			Frames.Seconds(1f, 0.05f);                                    // slows down and stops
			Vector3 moved = player.position;
			Frames.Seconds(0.5f, 0.05f);
			Assert.True(Vector3.Distance(start, moved) > 1f);
			// The camera is at z = -5 looking toward z = 0, so screen-up points to +z.
			Assert.True(moved.z > 1f);                                           // away from the camera
			// No change over the last 0.5 s, so the player has stopped.
			Assert.True(Vector3.Distance(moved, player.position) < 0.01f);
			// Still on the radius-10 sphere's surface.
			Assert.InRange(player.position.magnitude, 9.8f, 10.5f);
		}

		// The left stick drives the main player, and no longer once the player is not the main one.
		[Fact]
		public void JoystickMovesOnlyTheMainPlayer()
		{
			PlanetWorld.Build();
			string stick = CGlobalConfig.leftJoystickNameString;
			// Named with the config's left stick name so SimulateMove finds it; the loop below
			// asserts its true result.
			new GameObject("Joystick").AddComponent<EasyJoystick>().joystickName = stick;
			Transform player = PlanetWorld.Player.transform;
			CSystemSettings.Instance.MoveCtrlType = CSystemSettings.EMoveControlType.E_JOYSTICK;
			try
			{
				for (int pass = 0; pass < 2; pass++)
				{
					Vector3 start = player.position;
					for (int i = 0; i < 20; i++) { Assert.True(EasyJoystick.SimulateMove(stick, new Vector2(0f, 1f))); EngineHost.Step(0.05f); }
					EasyJoystick.SimulateMoveEnd(stick);
					Frames.Seconds(1f, 0.05f);
					Assert.Equal(pass == 0, Vector3.Distance(start, player.position) > 1f);
					// Runs after the first pass, so the second pass expects no move.
					PlanetWorld.Player.GetComponent<MbPlayer>().IsMainPlayer = false;
				}
			}
			finally { CSystemSettings.Instance.MoveCtrlType = CSystemSettings.EMoveControlType.E_SCREENTOUCH; }
		}

		// The main player's area changes switch on the area roots around it and off the rest.
		[Fact]
		public void AreaChangeShowsOnlyTheObjectsAroundThePlayer()
		{
			PlanetWorld.Build();
			// At opposite poles, so each one lies in a different area.
			GameObject north = PlanetWorld.Add(201, new Vector3(0.5f, 9.9f, 0.5f), CServerTime.Now());
			GameObject south = PlanetWorld.Add(201, new Vector3(0.5f, -9.9f, 0.5f), CServerTime.Now());
			PlanetWorld.Player.transform.position = new Vector3(0.2f, -9.9f, 0.3f);
			// One step after each move lets the area change take effect.
			EngineHost.Step(0.05f);
			Assert.False(north.activeInHierarchy);
			Assert.True(south.activeInHierarchy);
			PlanetWorld.Player.transform.position = new Vector3(0.2f, 9.9f, 0.3f);
			EngineHost.Step(0.05f);
			Assert.True(north.activeInHierarchy);
			Assert.False(south.activeInHierarchy);
		}
	}
}

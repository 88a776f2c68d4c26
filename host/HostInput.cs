using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	// Hands the host's UI input (clicks, typing, joysticks) to the game inside a frame, as the engine's
	// input handling does: the actions queued by Run are done in the Update of the next frame, so a
	// level load they cause happens at the end of that frame.
	public class HostInput : MonoBehaviour
	{
		static readonly List<Action> s_actions = new List<Action>();
		static HostInput s_instance;

		// Queues the action and runs one frame.
		public static void Run(Action action, float deltaTime)
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("HostInput");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<HostInput>();
			}
			s_actions.Add(action);
			Program.Step(deltaTime);
		}

		void Update()
		{
			Action[] actions = s_actions.ToArray();
			s_actions.Clear();
			foreach (Action a in actions) a();
		}
	}
}

using System;
using UnityEngine;

namespace Tests
{
	// Runs the engine stand-in's frames with a fixed step, as the host does with EngineHost.Step.
	static class Frames
	{
		public static void Run(int frames, float deltaTime = 1f / 30f)
		{
			for (int i = 0; i < frames && !EngineHost.QuitRequested; i++) EngineHost.Step(deltaTime);
		}
		public static void Seconds(float seconds, float deltaTime = 1f / 30f)
		{
			Run(Math.Max(1, (int)Math.Ceiling(seconds / deltaTime - 1e-4)), deltaTime);
		}
	}
}

// Stand-in for the Unity engine's Time: follows the frames that EngineHost runs (no wall clock).
namespace UnityEngine
{
	public static class Time
	{
		static float s_timeScale = 1f;
		public static float time { get; private set; }
		// inside FixedUpdate the fixed step, as the engine gives it there
		public static float deltaTime { get { return s_inFixedStep ? fixedDeltaTime : s_deltaTime; } private set { s_deltaTime = value; } }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale { get { return s_timeScale; } set { s_timeScale = value < 0f ? 0f : value; } }
		static float s_deltaTime;
		internal static bool s_inFixedStep;

		internal static void _Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * s_timeScale;
			time += deltaTime;
		}
		internal static void _Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			s_inFixedStep = false;
			s_timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}

// Stand-in for the Unity engine's Random: a seeded generator shared by the whole program.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_rand = new System.Random(System.Environment.TickCount);

		// in [0, 1], both ends included
		public static float value { get { return (float)(s_rand.Next(0, 16777217) / 16777216.0); } }

		// min inclusive, max exclusive; min when max <= min
		public static int Range(int min, int max) { return max <= min ? min : s_rand.Next(min, max); }
		// both ends included
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}

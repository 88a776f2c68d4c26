// Stand-in for the Unity engine's Random: a seeded generator shared by the whole program.
namespace UnityEngine
{
	public static class Random
	{
		static int s_seed = System.Environment.TickCount;
		static System.Random s_rand = new System.Random(s_seed);

		public static int seed
		{
			get { return s_seed; }
			set { s_seed = value; s_rand = new System.Random(value); }
		}

		// in [0, 1], both ends included
		public static float value { get { return (float)(s_rand.Next(0, 16777217) / 16777216.0); } }

		// min inclusive, max exclusive; min when max <= min
		public static int Range(int min, int max) { return max <= min ? min : s_rand.Next(min, max); }
		// both ends included
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static Vector3 onUnitSphere
		{
			get
			{
				// uniform direction from z in [-1,1] and an angle
				float z = Range(-1f, 1f), a = Range(0f, 2f * Mathf.PI);
				float r = Mathf.Sqrt(1f - z * z);
				return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
			}
		}
		public static Vector3 insideUnitSphere { get { return onUnitSphere * Mathf.Pow(value, 1f / 3f); } }
		public static Vector2 insideUnitCircle
		{
			get { float a = Range(0f, 2f * Mathf.PI), r = Mathf.Sqrt(value); return new Vector2(r * Mathf.Cos(a), r * Mathf.Sin(a)); }
		}
		public static Quaternion rotation { get { return Quaternion.LookRotation(onUnitSphere, onUnitSphere); } }
	}
}

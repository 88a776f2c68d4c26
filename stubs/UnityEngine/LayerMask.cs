// Stand-in for the Unity engine's LayerMask: a bit mask of layers, with the project's layer names
// in a fixed table (Unity's built-in layers, then the ML_* layers the code names).
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_names = new string[32];

		static LayerMask()
		{
			s_names[0] = "Default"; s_names[1] = "TransparentFX"; s_names[2] = "Ignore Raycast";
			s_names[4] = "Water"; s_names[5] = "UI";
			s_names[8] = "ML_Projector"; s_names[9] = "ML_HomeObject"; s_names[10] = "ML_Guide"; s_names[11] = "ML_MainPlayer";
		}

		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		// -1 for a name not in the table
		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < 32; i++) if (s_names[i] != null && s_names[i] == layerName) return i;
			return -1;
		}
	}
}

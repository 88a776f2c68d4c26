// Stand-in for the Unity engine's LineRenderer (Unity 4 API): holds its points, widths and colours.
namespace UnityEngine
{
	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[0];
		float m_startWidth = 1f, m_endWidth = 1f;
		Color m_startColor = Color.white, m_endColor = Color.white;
		bool m_UseWorldSpace = true;

		public bool useWorldSpace { get { return m_UseWorldSpace; } set { m_UseWorldSpace = value; } }

		public void SetVertexCount(int count)
		{
			Vector3[] p = new Vector3[System.Math.Max(count, 0)];
			System.Array.Copy(m_positions, p, System.Math.Min(p.Length, m_positions.Length));
			m_positions = p;
		}
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= 0 && index < m_positions.Length) m_positions[index] = position;
			else Debug.LogError("LineRenderer.SetPosition index out of bounds!");
		}
		public void SetWidth(float start, float end) { m_startWidth = start; m_endWidth = end; }
		public void SetColors(Color start, Color end) { m_startColor = start; m_endColor = end; }

		// read back by the host and tests
		internal Vector3[] _Positions { get { return m_positions; } }
	}
}

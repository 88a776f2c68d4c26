// Stand-in for the Unity engine's LineRenderer (Unity 4 API): holds its points.
namespace UnityEngine
{
	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[0];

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
		/// <summary>
		/// Width and colours are ignored here; Unity's LineRenderer applies them.
		/// </summary>
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}
}

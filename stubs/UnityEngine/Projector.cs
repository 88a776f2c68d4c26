// Stand-in for the Unity engine's Projector: holds its values; nothing is projected.
namespace UnityEngine
{
	public class Projector : Behaviour
	{
		Material m_Material;
		bool m_Orthographic;
		float m_OrthographicSize = 10f;

		public Material material { get { return m_Material; } set { m_Material = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
	}
}

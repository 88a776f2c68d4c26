// Stand-in for the Unity engine's Projector: holds its values; nothing is projected.
namespace UnityEngine
{
	public class Projector : Behaviour
	{
		Material m_Material;
		bool m_Orthographic;
		float m_OrthographicSize = 10f, m_FieldOfView = 60f, m_AspectRatio = 1f, m_NearClip = 0.1f, m_FarClip = 100f;
		int m_IgnoreLayers;

		public Material material { get { return m_Material; } set { m_Material = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float aspectRatio { get { return m_AspectRatio; } set { m_AspectRatio = value; } }
		public float nearClipPlane { get { return m_NearClip; } set { m_NearClip = value; } }
		public float farClipPlane { get { return m_FarClip; } set { m_FarClip = value; } }
		public int ignoreLayers { get { return m_IgnoreLayers; } set { m_IgnoreLayers = value; } }
	}
}

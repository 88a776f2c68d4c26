// Stand-in for the Unity engine's MeshFilter: holds the mesh of its object; mesh gives the object its own copy.
namespace UnityEngine
{
	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		bool m_ownMesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_ownMesh = false; } }
		public Mesh mesh
		{
			get
			{
				if (m_Mesh != null && !m_ownMesh) { m_Mesh = m_Mesh._Copy(); m_ownMesh = true; }
				return m_Mesh;
			}
			set { m_Mesh = value; m_ownMesh = true; }
		}
	}
}

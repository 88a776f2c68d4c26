// Stand-in for the Unity engine's SkinnedMeshRenderer: a Renderer holding its own mesh and bones (no skinning runs).
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		Mesh m_Mesh;
		Transform[] m_Bones = new Transform[0];

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
		public Transform[] bones { get { return m_Bones; } set { m_Bones = value ?? new Transform[0]; } }

		internal override Mesh _Mesh() { return m_Mesh; }
	}
}

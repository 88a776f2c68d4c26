// Stand-in for the Unity engine's SkinnedMeshRenderer: a Renderer holding its own mesh (no skinning runs).
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		Mesh m_Mesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
	}
}

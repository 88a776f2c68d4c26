// Stand-in for the Unity engine's Graphics: draw calls do nothing, as no rendering runs.
namespace UnityEngine
{
	public static class Graphics
	{
		public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
	}
}

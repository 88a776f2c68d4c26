/*
 * Builds per-vertex tangents for a mesh in two passes. The first loop spreads each triangle's
 * UV-space direction onto its three corners. The second makes each sum perpendicular to the normal
 * and picks the bitangent sign. Results are written back through mesh.tangents, and a mesh whose
 * normal or UV array doesn't match the vertex count is left untouched.
 */
using UnityEngine;

// 由顶点/法线/UV 计算网格切线 (按三角形累加 UV 方向, 再对法线正交化, w 为副切线方向)
public class CTangentSolverPT
{
	public static void Solve(Mesh mesh)
	{
		if (mesh == null)
			return;

		Vector3[] vertices = mesh.vertices;
		Vector3[] normals = mesh.normals;
		Vector2[] uvs = mesh.uv;
		int[] triangles = mesh.triangles;
		int count = vertices.Length;
		if (normals.Length != count || uvs.Length != count)
			return;

		Vector3[] tan1 = new Vector3[count];
		Vector3[] tan2 = new Vector3[count];
		for (int i = 0; i + 2 < triangles.Length; i += 3)
		{
			int i1 = triangles[i], i2 = triangles[i + 1], i3 = triangles[i + 2];
			Vector3 e1 = vertices[i2] - vertices[i1];
			Vector3 e2 = vertices[i3] - vertices[i1];
			Vector2 w1 = uvs[i2] - uvs[i1];
			Vector2 w2 = uvs[i3] - uvs[i1];

			float d = w1.x * w2.y - w2.x * w1.y;
			// A triangle with degenerate UVs (zero determinant) gets r = 0, so it adds nothing to
			// its corners.
			float r = d == 0f ? 0f : 1f / d;
			Vector3 sdir = (e1 * w2.y - e2 * w1.y) * r;
			Vector3 tdir = (e2 * w1.x - e1 * w2.x) * r;

			tan1[i1] += sdir; tan1[i2] += sdir; tan1[i3] += sdir;
			tan2[i1] += tdir; tan2[i2] += tdir; tan2[i3] += tdir;
		}

		Vector4[] tangents = new Vector4[count];
		for (int i = 0; i < count; ++i)
		{
			Vector3 n = normals[i];
			Vector3 t = (tan1[i] - n * Vector3.Dot(n, tan1[i])).normalized;
			float w = Vector3.Dot(Vector3.Cross(n, t), tan2[i]) < 0f ? -1f : 1f;
			tangents[i] = new Vector4(t.x, t.y, t.z, w);
		}
		mesh.tangents = tangents;
	}
}

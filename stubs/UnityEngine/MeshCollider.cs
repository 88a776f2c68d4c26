// Stand-in for the Unity engine's MeshCollider: the triangles of its mesh in world space; rays hit
// front faces only (as Unity's raycasts do) and report the triangle index.
using System;

namespace UnityEngine
{
	public class MeshCollider : Collider
	{
		Mesh m_Mesh;
		bool m_meshSet;

		// until one is set, the mesh of the object's MeshFilter (as Unity takes it when the collider is added)
		public Mesh sharedMesh
		{
			get
			{
				if (!m_meshSet && m_gameObject != null)
				{
					MeshFilter mf = GetComponent<MeshFilter>();
					if (mf != null && mf.sharedMesh != null) { m_Mesh = mf.sharedMesh; m_meshSet = true; }
				}
				return m_Mesh;
			}
			set { m_Mesh = value; m_meshSet = true; }
		}

		internal override bool _LocalBounds(out Bounds local)
		{
			Mesh mesh = sharedMesh;
			local = mesh != null ? mesh.bounds : new Bounds();
			if (mesh != null && mesh.bounds.size == Vector3.zero && mesh.vertexCount > 0)
			{
				Vector3[] v = mesh.vertices;
				local = new Bounds(v[0], Vector3.zero);
				foreach (Vector3 p in v) local.Encapsulate(p);
			}
			return mesh != null;
		}

		internal override bool _Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Mesh mesh = sharedMesh;
			if (mesh == null) return false;
			// in the mesh's space the ray keeps its parameter t (world units along the unit direction)
			Matrix4x4 inv = Matrix4x4.LocalToWorld(transform).inverse;
			Vector3 origin = inv.MultiplyPoint3x4(ray.origin);
			Vector3 dir = inv.MultiplyVector(ray.direction);
			Vector3[] v = mesh.vertices;
			int[] tris = mesh.triangles;
			float best = float.PositiveInfinity;
			for (int i = 0; i + 2 < tris.Length; i += 3)
			{
				Vector3 a = v[tris[i]], b = v[tris[i + 1]], c = v[tris[i + 2]];
				float t, u, w;
				if (!_RayTriangle(origin, dir, a, b, c, out t, out u, out w) || t >= best || t > maxDistance) continue;
				best = t;
				_MakeHit(ray, t, inv.transpose.MultiplyVector(Vector3.Cross(b - a, c - a)), maxDistance, out hit);
				hit.m_TriangleIndex = i / 3;
			}
			return !float.IsInfinity(best);
		}

		// Moller-Trumbore; only a ray coming from the front side (against the face normal Cross(b-a, c-a)) hits
		static bool _RayTriangle(Vector3 origin, Vector3 dir, Vector3 a, Vector3 b, Vector3 c, out float t, out float u, out float w)
		{
			t = u = w = 0f;
			Vector3 e1 = b - a, e2 = c - a;
			if (Vector3.Dot(Vector3.Cross(e1, e2), dir) >= 0f) return false;
			Vector3 p = Vector3.Cross(dir, e2);
			float det = Vector3.Dot(e1, p);
			if (Math.Abs(det) < 1e-12f) return false;
			float inv = 1f / det;
			Vector3 s = origin - a;
			u = Vector3.Dot(s, p) * inv;
			if (u < 0f || u > 1f) return false;
			Vector3 q = Vector3.Cross(s, e1);
			w = Vector3.Dot(dir, q) * inv;
			if (w < 0f || u + w > 1f) return false;
			t = Vector3.Dot(e2, q) * inv;
			return t >= 0f;
		}
	}
}

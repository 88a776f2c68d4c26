// Stand-in for the Unity engine's Collider: base of the shapes the Physics stand-in tests rays against.
// Each shape answers a ray in world space from its transform; no simulation runs.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool m_enabled = true;
		internal bool m_isTrigger;

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
		public bool isTrigger { get { return m_isTrigger; } set { m_isTrigger = value; } }

		// world axis-aligned box around the shape
		public Bounds bounds
		{
			get
			{
				Bounds local;
				if (!_LocalBounds(out local)) return new Bounds(transform.position, Vector3.zero);
				Matrix4x4 m = Matrix4x4.LocalToWorld(transform);
				Vector3 mn = local.min, mx = local.max;
				Bounds b = new Bounds(m.MultiplyPoint3x4(mn), Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(m.MultiplyPoint3x4(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
				return b;
			}
		}

		// this collider alone, whatever its object's state
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return _Raycast(ray, maxDistance, out hitInfo);
		}

		internal virtual bool _LocalBounds(out Bounds local) { local = new Bounds(); return false; }

		// shape test in world space: ray.direction is unit length; a ray starting inside the shape hits nothing
		internal virtual bool _Raycast(Ray ray, float maxDistance, out RaycastHit hit) { hit = new RaycastHit(); return false; }

		internal bool _MakeHit(Ray ray, float t, Vector3 normal, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (t < 0f || t > maxDistance || float.IsNaN(t)) return false;
			hit.m_Point = ray.GetPoint(t);
			hit.m_Normal = normal.normalized;
			hit.m_Distance = t;
			hit.m_TriangleIndex = -1;
			hit.m_Collider = this;
			return true;
		}

		// largest axis scale of a matrix, for radii
		internal static float _MaxScale(Matrix4x4 m)
		{
			return Math.Max(((Vector3)m.GetColumn(0)).magnitude, Math.Max(((Vector3)m.GetColumn(1)).magnitude, ((Vector3)m.GetColumn(2)).magnitude));
		}
	}
}

// Stand-in for the Unity engine's BoxCollider: a box (center, size) oriented and scaled by its transform.
using System;

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		Vector3 m_Center = Vector3.zero;
		Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		internal override bool _LocalBounds(out Bounds local)
		{
			local = new Bounds(m_Center, m_Size);
			return true;
		}

		internal override bool _Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Matrix4x4 m = Matrix4x4.LocalToWorld(transform);
			Matrix4x4 inv = m.inverse;
			// in the box's space the ray keeps its parameter t (world units along the unit direction)
			Vector3 o = inv.MultiplyPoint3x4(ray.origin), d = inv.MultiplyVector(ray.direction);
			Vector3 mn = m_Center - m_Size * 0.5f, mx = m_Center + m_Size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-12f)
				{
					if (o[i] < mn[i] || o[i] > mx[i]) return false;
					continue;
				}
				float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; s = 1f; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0 || tmin < 0f) return false;
			Vector3 n = Vector3.zero;
			n[axis] = sign;
			return _MakeHit(ray, tmin, inv.transpose.MultiplyVector(n), maxDistance, out hit);
		}
	}
}

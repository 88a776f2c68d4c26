// Stand-in for the Unity engine's CapsuleCollider: a capsule (center, radius, height, axis) in its transform's space.
using System;

namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		Vector3 m_Center = Vector3.zero;
		float m_Radius = 0.5f;
		float m_Height = 2f;
		int m_Direction = 1;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }

		internal override bool _LocalBounds(out Bounds local)
		{
			Vector3 size = Vector3.one * (m_Radius * 2f);
			size[m_Direction] = Math.Max(m_Height, m_Radius * 2f);
			local = new Bounds(m_Center, size);
			return true;
		}

		internal override bool _Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			return _RaycastShape(this, m_Center, m_Radius, m_Height, m_Direction, ray, maxDistance, out hit);
		}

		// capsule of the given local shape on collider c's transform
		internal static bool _RaycastShape(Collider c, Vector3 center, float radius, float height, int dir, Ray ray, float maxDistance, out RaycastHit hit)
		{
			Matrix4x4 m = Matrix4x4.LocalToWorld(c.transform);
			Vector3 axis = Vector3.zero;
			axis[dir] = Math.Max(0f, height * 0.5f - radius);
			Vector3 p0 = m.MultiplyPoint3x4(center - axis), p1 = m.MultiplyPoint3x4(center + axis);
			float r = radius * _MaxScale(m);
			float t;
			Vector3 n;
			if (!_RayCapsule(ray, p0, p1, r, out t, out n)) { hit = new RaycastHit(); return false; }
			return c._MakeHit(ray, t, n, maxDistance, out hit);
		}

		// first entry of the ray into the capsule around segment p0-p1; false when it starts inside or misses
		static bool _RayCapsule(Ray ray, Vector3 p0, Vector3 p1, float r, out float t, out Vector3 normal)
		{
			t = float.PositiveInfinity;
			normal = Vector3.zero;
			Vector3 ab = p1 - p0;
			float len = ab.magnitude;
			Vector3 u = len > 1e-6f ? ab / len : Vector3.zero;
			// start inside: distance from origin to the segment under r
			Vector3 ao = ray.origin - p0;
			float s0 = Mathf.Clamp(Vector3.Dot(ao, u), 0f, len);
			if ((ray.origin - (p0 + u * s0)).sqrMagnitude <= r * r) return false;
			float ts;
			if (SphereCollider._RaySphere(ray, p0, r, out ts) && ts < t) { t = ts; normal = ray.GetPoint(ts) - p0; }
			if (SphereCollider._RaySphere(ray, p1, r, out ts) && ts < t) { t = ts; normal = ray.GetPoint(ts) - p1; }
			if (len > 1e-6f)
			{
				// infinite cylinder, kept where the hit projects onto the segment
				Vector3 d = ray.direction - u * Vector3.Dot(ray.direction, u);
				Vector3 o = ao - u * Vector3.Dot(ao, u);
				float a = Vector3.Dot(d, d), b = Vector3.Dot(o, d), cc = Vector3.Dot(o, o) - r * r;
				float disc = b * b - a * cc;
				if (a > 1e-12f && disc >= 0f)
				{
					float tc = (-b - (float)Math.Sqrt(disc)) / a;
					float s = Vector3.Dot(ray.GetPoint(tc) - p0, u);
					if (tc >= 0f && s >= 0f && s <= len && tc < t) { t = tc; normal = ray.GetPoint(tc) - (p0 + u * s); }
				}
			}
			return !float.IsInfinity(t);
		}
	}
}

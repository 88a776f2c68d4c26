// Stand-in for the Unity engine's SphereCollider: a sphere (center, radius) in its transform's space.
using System;

namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		Vector3 m_Center = Vector3.zero;
		float m_Radius = 0.5f;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }

		internal override bool _LocalBounds(out Bounds local)
		{
			local = new Bounds(m_Center, Vector3.one * (m_Radius * 2f));
			return true;
		}

		internal override bool _Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			Matrix4x4 m = Matrix4x4.LocalToWorld(transform);
			Vector3 c = m.MultiplyPoint3x4(m_Center);
			float r = m_Radius * _MaxScale(m);
			float t;
			if (!_RaySphere(ray, c, r, out t)) { hit = new RaycastHit(); return false; }
			return _MakeHit(ray, t, ray.GetPoint(t) - c, maxDistance, out hit);
		}

		// first entry of the ray into the sphere; false when it starts inside or misses
		internal static bool _RaySphere(Ray ray, Vector3 c, float r, out float t)
		{
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float cc = Vector3.Dot(oc, oc) - r * r;
			t = 0f;
			if (cc <= 0f) return false;
			float disc = b * b - cc;
			if (disc < 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			return t >= 0f;
		}
	}
}

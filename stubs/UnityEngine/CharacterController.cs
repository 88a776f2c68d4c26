// Stand-in for the Unity engine's CharacterController: an upright capsule; Move translates the transform,
// stopping short of colliders met straight down, up or along the horizontal motion (plain ray tests from
// the capsule's center), and reports the sides that touched as CollisionFlags.
using System;

namespace UnityEngine
{
	public class CharacterController : Collider
	{
		Vector3 m_Center = Vector3.zero;
		float m_Radius = 0.5f;
		float m_Height = 2f;
		float m_SkinWidth = 0.08f;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }

		internal override bool _LocalBounds(out Bounds local)
		{
			local = new Bounds(m_Center, new Vector3(m_Radius * 2f, Math.Max(m_Height, m_Radius * 2f), m_Radius * 2f));
			return true;
		}

		internal override bool _Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			return CapsuleCollider._RaycastShape(this, m_Center, m_Radius, m_Height, 1, ray, maxDistance, out hit);
		}

		public CollisionFlags Move(Vector3 motion)
		{
			Transform t = transform;
			Vector3 start = t.position;
			Vector3 c = start + m_Center;
			float half = Math.Max(m_Height * 0.5f, m_Radius);
			CollisionFlags flags = CollisionFlags.None;
			ControllerColliderHit touched = null;

			Vector3 move = motion;
			Vector3 flat = new Vector3(motion.x, 0f, motion.z);
			float len = flat.magnitude;
			RaycastHit hit;
			if (len > 1e-6f && _Probe(c, flat / len, m_Radius + len + m_SkinWidth, motion, ref touched, out hit))
			{
				flat = flat / len * Math.Min(len, Math.Max(0f, hit.distance - m_Radius - m_SkinWidth));
				move.x = flat.x; move.z = flat.z;
				flags |= CollisionFlags.Sides;
			}
			if (motion.y < 0f && _Probe(c, Vector3.down, half - motion.y + m_SkinWidth, motion, ref touched, out hit))
			{
				move.y = half - hit.distance;
				flags |= CollisionFlags.Below;
			}
			else if (motion.y > 0f && _Probe(c, Vector3.up, half + motion.y, motion, ref touched, out hit))
			{
				move.y = Math.Max(0f, hit.distance - half);
				flags |= CollisionFlags.Above;
			}

			t.position = start + move;
			if (touched != null) SendMessage("OnControllerColliderHit", touched, SendMessageOptions.DontRequireReceiver);
			return flags;
		}

		// nearest solid collider (not this object's own, not a trigger) within dist of the center along dir
		bool _Probe(Vector3 from, Vector3 dir, float dist, Vector3 motion, ref ControllerColliderHit touched, out RaycastHit hit)
		{
			if (!Physics._Nearest(new Ray(from, dir), dist, Physics.DefaultRaycastLayers, transform, false, out hit))
			{
				hit = new RaycastHit();
				return false;
			}
			touched = new ControllerColliderHit { m_Collider = hit.collider };
			return true;
		}
	}
}

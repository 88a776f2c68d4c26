// Stand-in for the Unity engine's Physics: plain geometric ray queries (Raycast, RaycastAll, Linecast)
// against the colliders of active objects in the scene; no simulation runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		// the nearest hit
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return _Nearest(ray, distance, layerMask, null, true, out hitInfo);
		}

		// every collider the ray meets, nearest first
		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = _Cast(ray, distance, layerMask, null, true);
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			Vector3 d = end - start;
			return Raycast(new Ray(start, d), out hitInfo, d.magnitude, layerMask);
		}

		// nearest hit, skipping the colliders under 'ignore' (a character's own)
		internal static bool _Nearest(Ray ray, float distance, int layerMask, Transform ignore, bool triggers, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (RaycastHit h in _Cast(ray, distance, layerMask, ignore, triggers))
			{
				if (found && h.distance >= hitInfo.distance) continue;
				hitInfo = h;
				found = true;
			}
			return found;
		}

		// colliders are the enabled ones on active scene objects (Object.FindObjectsOfType skips inactive objects)
		internal static List<RaycastHit> _Cast(Ray ray, float distance, int layerMask, Transform ignore, bool triggers)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (ray.direction.sqrMagnitude < 0.5f || distance < 0f) return hits;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (!triggers && c.isTrigger)) continue;
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (ignore != null && c.transform.IsChildOf(ignore)) continue;
				RaycastHit h;
				if (c._Raycast(ray, distance, out h)) hits.Add(h);
			}
			return hits;
		}
	}
}

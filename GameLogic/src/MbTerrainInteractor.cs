/*
 * Raycasts against this object's own collider only, fetched once and cached; with no collider or a
 * disabled one it returns false and an empty hit.
 */
using UnityEngine;

// 挂在地形块上: 射线只与本地形块的碰撞体求交
public class MbTerrainInteractor : MonoBehaviour
{
	private Collider m_collider = null;

	public bool Collide(Ray ray, out RaycastHit hitInfo, float distance)
	{
		if (m_collider == null)
			m_collider = GetComponent<Collider>();

		if (m_collider == null || !m_collider.enabled)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		return m_collider.Raycast(ray, out hitInfo, distance);
	}
}

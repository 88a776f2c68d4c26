/*
 * Pulls bodies toward one scene-wide center reached through MInstance, which Awake sets and
 * OnDestroy clears only if it still points here. Attract pushes a non-kinematic rigidbody along
 * the line to the center and slerps the body's up toward that line.
 */
using UnityEngine;

// 星球引力中心: 场景中星球上挂一个, MbGravity 把刚体拉向它
public class MbMagnetic : MonoBehaviour
{
	private static MbMagnetic m_instance = null;
	public static MbMagnetic MInstance
	{
		get { return m_instance; }
	}

	public float m_Gravity = -9.8f;		// 负值指向球心
	public float m_RotateSpeed = 10f;	// 物体"上方"对齐球面法线的速度

	void Awake()
	{
		m_instance = this;
	}

	void OnDestroy()
	{
		if (m_instance == this)
			m_instance = null;
	}

	// 施加引力并把物体的 up 转向球面法线
	public void Attract(Transform body, Rigidbody rb, float deltaTime)
	{
		Vector3 gravityUp = (body.position - transform.position).normalized;
		// A body exactly at the center has no direction, so nothing happens.
		if (gravityUp == Vector3.zero)
			return;

		if (rb != null && !rb.isKinematic)
		{
			rb.AddForce(gravityUp * m_Gravity);
		}

		Quaternion targetRotation = Quaternion.FromToRotation(body.up, gravityUp) * body.rotation;
		body.rotation = Quaternion.Slerp(body.rotation, targetRotation, Mathf.Clamp01(m_RotateSpeed * deltaTime));
	}
}

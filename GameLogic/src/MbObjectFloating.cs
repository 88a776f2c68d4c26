/*
 * Bobs the object around the local position captured on enable, offset on the up axis by sin(time
 * * speed) * height, and puts it back there on disable.
 */
using UnityEngine;

// 启用时让物体上下浮动 (如设备图标), 停用时回到原位
public class MbObjectFloating : MonoBehaviour
{
	public float height = 0.1f;		// 浮动幅度
	public float speed = 2.0f;		// 每秒弧度

	private Vector3 m_basePosition;
	private float m_time = 0f;

	void OnEnable()
	{
		m_basePosition = transform.localPosition;
		m_time = 0f;
	}

	void Update()
	{
		m_time += Time.deltaTime;
		transform.localPosition = m_basePosition + Vector3.up * (Mathf.Sin(m_time * speed) * height);
	}

	void OnDisable()
	{
		transform.localPosition = m_basePosition;
	}
}

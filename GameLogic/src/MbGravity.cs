/*
 * Each physics step, hands this transform and its Rigidbody, which may be null, to the Attract
 * method of an MbMagnetic. That is the one assigned to Magnetic, or else the shared instance.
 * Start turns off built-in gravity and freezes rotation.
 */
using UnityEngine;

// 球面重力: 把物体(及其刚体)拉向星球中心并让其站立在球面上
public class MbGravity : MonoBehaviour
{
	private MbMagnetic m_magnetic = null;
	public MbMagnetic Magnetic
	{
		get { return m_magnetic != null ? m_magnetic : MbMagnetic.MInstance; }
		set { m_magnetic = value; }
	}

	private Rigidbody m_rigidbody = null;

	void Start()
	{
		m_rigidbody = GetComponent<Rigidbody>();
		if (m_rigidbody != null)
		{
			m_rigidbody.useGravity = false;
			m_rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}
	}

	void FixedUpdate()
	{
		MbMagnetic magnetic = Magnetic;
		if (magnetic != null)
		{
			magnetic.Attract(transform, m_rigidbody, Time.fixedDeltaTime);
		}
	}
}

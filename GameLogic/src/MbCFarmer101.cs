/*
 * Makes sure the object has a MbCFarmer101MountPoint, adding one in Awake when it is missing, and
 * exposes it through MountPoint.
 */
using UnityEngine;

public class MbCFarmer101 : MonoBehaviour
{
	private MbCFarmer101MountPoint m_mbMountPoint;
	public MbCFarmer101MountPoint MountPoint
	{
		get{ return m_mbMountPoint;}
	}
	
	// Use this for initialization
	void Awake ()
	{
		m_mbMountPoint = gameObject.GetComponent<MbCFarmer101MountPoint>();
		
		if (m_mbMountPoint == null)
		{
			m_mbMountPoint = gameObject.AddComponent<MbCFarmer101MountPoint>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

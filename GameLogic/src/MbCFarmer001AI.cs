/*
 * Hosts the farmer AI on a scene object. Start wires in the owner, the states and the character
 * controller, and Update advances the machine by each frame's time.
 */
using UnityEngine;

public class MbCFarmer001AI : MonoBehaviour
{
	private CAICFarmer001 m_aiCFarmer001 = new CAICFarmer001();

	// Use this for initialization
	void Start ()
	{
		m_aiCFarmer001.Owner = gameObject;
		m_aiCFarmer001.setFSMStates();
		m_aiCFarmer001.FSMStateProcessParam.m_mbGravityCharacterCtrl = gameObject.GetComponent<MbGravityCharacterCtrl>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_aiCFarmer001.update(Time.deltaTime);
	}
}

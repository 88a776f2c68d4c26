/*
 * Keeps a walk destination and a finish callback supplied through SetWalkPosition, along with a
 * direction sign that Start sets from which side of the parent's origin the object sits on.
 */
using UnityEngine;

using TalriTia.Utility;
using GameLogic;

public class MbCFarmer001AnimMove : MonoBehaviour
{
	/// <summary>
	/// Becomes -1 when local x is positive and stays 1 otherwise, including when x is exactly zero.
	/// </summary>
	int m_locDirection = 1;
	
	//The randez-vous destination for the MbCFarmer001.
	Vector3 m_WalkDestination = Vector3.zero;
	
	System.Action m_WalkFinishedHandler = null;

	// Use this for initialization
	void Start ()
	{
		//A value needed to know to which direction flip the MbCFarmer001 sprite.
		m_locDirection = gameObject.transform.localPosition.x > 0 ? -1 : 1;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnAnimatorMove()
	{
	
	}

	/// <summary>
	/// Replaces any earlier destination and callback. The action is only stored here, not invoked.
	/// </summary>
	public void SetWalkPosition(Vector3 trans, System.Action action)
	{
		m_WalkDestination = trans;
		m_WalkFinishedHandler = action;
	}
}

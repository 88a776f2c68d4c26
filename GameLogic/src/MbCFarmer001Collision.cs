/*
 * Smoothly turns the object so it faces opposite the main player's forward direction whenever
 * something collides with it, provided a main player exists and is not this object.
 */
using UnityEngine;

using TalriTia.Utility;
using GameLogic;

public class MbCFarmer001Collision : MonoBehaviour
{
	Quaternion m_targetRotation;

	// Use this for initialization
	void Start ()
	{
		m_targetRotation = gameObject.transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Using frame time as the blend factor closes a fraction of the remaining angle each
		// frame, about 1/60 at 60 fps, so the turn slows as it nears the target.
		gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, m_targetRotation, Time.deltaTime);
	}
	
	void OnCollisionEnter(Collision col)
	{
		if (CSingleton<CPlayerManager>.Instance.MainPlayer == null || CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject == gameObject)
		{
			return;
		}
		GameObject _obj = CSingleton<CPlayerManager>.Instance.MainPlayer.gameObject;
		// The object ends up facing back along the player's forward, which points it toward a
		// player who is looking at it.
		m_targetRotation = Quaternion.LookRotation(-_obj.transform.forward);
	}
}

/*
 * Turns animator state and parameter names into hash IDs once, so other code such as MbAnimal can
 * set Speed and related parameters by int. RequireComponent makes Unity add an Animator and an
 * MbCharacterStateMgr with it.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(MbCharacterStateMgr))]
public class MbCharacterAnimatorStateMgr : MonoBehaviour
{
	[HideInInspector]
	public int m_waitState;

	[HideInInspector]
	public int m_walkState;

	[HideInInspector]
	public int m_runState;

	[HideInInspector]
	public int m_workState;

	[HideInInspector]
	public int m_speedFloat;

	[HideInInspector]
	public int m_workingBool;

	[HideInInspector]
	public int m_plantingTrigger;

	MbCharacterStateMgr m_characterStateMgr;
	public MbCharacterStateMgr StateMgr
	{
		get { return m_characterStateMgr; }
	}

	/// <summary>
	/// Hashing in Awake means the IDs and StateMgr are ready before other components' Start runs.
	/// </summary>
	void Awake()
	{
		m_characterStateMgr = GetComponent<MbCharacterStateMgr>();

		m_waitState = Animator.StringToHash("Base Layer.Wait");
		m_walkState = Animator.StringToHash("Base Layer.Walk");
		m_runState = Animator.StringToHash("Base Layer.Run");
		m_workState = Animator.StringToHash("Base Layer.Work");

		m_speedFloat = Animator.StringToHash("Speed");
		m_workingBool = Animator.StringToHash("Working");
		m_plantingTrigger = Animator.StringToHash("Planting");
	}

	// Use this for initialization
	void Start()
	{

	}
}

/*
 * Requires an Animation component on the same object and exposes inspector-assigned clips for
 * skills, waiting, running and teleporting.
 */
using UnityEngine;

[RequireComponent (typeof(Animation))]
public class MbCFarmer001AnimationClip : MonoBehaviour
{
	public enum EAnimState
	{
		EAS_IDLE 				= 0,
		EAS_WALK 				= 1,
		/// <summary>
		/// Gives the number of real states, so it can size arrays indexed by EAnimState.
		/// </summary>
		EAS_COUNT 				= 2,
	}
	public AnimationClip m_talentSkillAnim;
	public AnimationClip m_autoSkillAnim1;
	public AnimationClip m_autoSkillAnim2;
	public AnimationClip m_commonSkillAnim;

	public AnimationClip m_waitAnim;
	public AnimationClip m_runAnim;
	public AnimationClip m_teleportAnim;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

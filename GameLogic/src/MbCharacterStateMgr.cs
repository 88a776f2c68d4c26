/*
 * Wraps the Animator on the same GameObject to report the current or upcoming state of a layer and
 * to swap clips at runtime through an override controller. The query methods return 0, false or
 * 0.0f when Awake found no Animator. m_overrideAnimName holds one clip name per override slot, and
 * OverrideAnimationClip matches the incoming clips to those names by index. After each swap it
 * stores the new clip names, so the next call looks up the clips that are now in place.
 */
using System.Collections.Generic;
using UnityEngine;
using BrivaNex.Utility; 

[RequireComponent(typeof(Animator))]
public class MbCharacterStateMgr : MonoBehaviour {

	private Animator m_currentAnimator;
    public List<string> m_overrideAnimName = new List<string>();

    public Animator currentAnimator
    {
        get { return m_currentAnimator; }
    }

	void Awake()
	{
        m_currentAnimator = base.gameObject.GetComponent<Animator>();
	}
	
	public int GetCurrentAnimState(int layerIndex = 0)
	{
		if(m_currentAnimator == null)
		{
			return 0;
		}
		return m_currentAnimator.GetCurrentAnimatorStateInfo(layerIndex).nameHash; 
	}
	
	public bool IsInTransitionTo(int animState, int layerIndex = 0)
	{
		if(m_currentAnimator == null)
		{
			return false;
		}
		
		if(!m_currentAnimator.IsInTransition(layerIndex))
		{
			return false;
		}
		// True only while a transition is running on that layer and its destination hash equals
		// animState.
		return m_currentAnimator.GetNextAnimatorStateInfo(layerIndex).nameHash == animState;
	}
	
	public float GetNextAnimationLength(int layerIndex = 0)
	{
		if(m_currentAnimator == null)
		{
			return 0.0f;
		}
		// During a transition this reports the length of the destination state, not the state
		// being left.
		if(m_currentAnimator.IsInTransition(layerIndex))
		{
			return m_currentAnimator.GetNextAnimatorStateInfo(layerIndex).length;
		}
		return m_currentAnimator.GetCurrentAnimatorStateInfo(layerIndex).length;
	}

    public void OverrideAnimationClip(AnimationClip[] clipArray)
    {
        // An empty array leaves the current controller untouched.
        if (clipArray.Length == 0)
        {
            return;
        }
        RuntimeAnimatorController animController = m_currentAnimator.runtimeAnimatorController;
        // The new override is layered on whatever controller is active, which may itself be an
        // earlier override.
        AnimatorOverrideController overrides = new AnimatorOverrideController();
        overrides.runtimeAnimatorController = animController;

        for (int i = 0; i < clipArray.Length; ++i)
        {
            if (i < m_overrideAnimName.Count)
            {
                if (clipArray[i] != null)
                {
                    overrides[m_overrideAnimName[i]] = clipArray[i];
                    // Renaming the slot lets a later call, whose override wraps this one, find the
                    // slot by the clip now placed there.
                    m_overrideAnimName[i] = clipArray[i].name;
                }
                else
                {
                    CDebugOut.LogWarning("ClipArray has \"null\" AnimationClip Index: " + i);
                }               
            }
            else
            {
                // Clips past the end of the name list are logged and skipped.
                CDebugOut.LogError("ClipArray doesn't register name in AnimNameArray Index: " + i);
            }
        }
	    
        // 使用 Overrides
        m_currentAnimator.runtimeAnimatorController = overrides; 
    }

}

/*
 * Plays the object's Animation, if it has one, then calls the stored callback once after
 * m_Duration seconds. A new Trigger restarts the wait, and the earlier callback is then never
 * called.
 */
using UnityEngine;
using System;
using System.Collections;

// 挂在过场动画预制体上: Trigger 开始播放, 播完(m_Duration 秒)后回调
public class MbCutSceneTrigger : MonoBehaviour
{
	public float m_Duration = 3.0f;

	private Action m_onFinish = null;

	public void Trigger(Action onFinish)
	{
		m_onFinish = onFinish;
		StopAllCoroutines();
		StartCoroutine(_play());
	}

	IEnumerator _play()
	{
		Animation anim = GetComponent<Animation>();
		if (anim != null)
		{
			anim.Play();
		}

		yield return new WaitForSeconds(m_Duration);

		Action cb = m_onFinish;
		m_onFinish = null;
		if (cb != null)
		{
			cb();
		}
	}
}

/*
 * Shows the splash screens in order, each fading in and out, and then loads the login scene.
 * _onTweenAlphaFinished hides the current screen, moves the index on, and shows the next with its
 * TweenAlpha starting from alpha 0. A Once tween calls back to _onTweenAlphaReverse, which plays
 * it backwards and chains back to _onTweenAlphaFinished. Other tween styles advance after a timed
 * wait instead. The sequence ends at the end of the list or at the first null entry.
 */
using UnityEngine;
using System.Collections;

public class MbLoginScreen : MonoBehaviour
{
	public GameObject[] splashScreenList;

	/// <summary>
	/// Starts at -1, so the first call hides nothing and moves on to index 0.
	/// </summary>
	private int m_iCurrentIndex = -1;

	// Use this for initialization
	void Start ()
	{
		if (splashScreenList != null && splashScreenList.Length > 0)
		{
			_onTweenAlphaFinished();
		}
		else
		{
			_enterLogin();
		}
	}

	void _enterLogin()
	{
		Application.LoadLevel(CSceneName.SceneName_Login);
	}
	
	private IEnumerator _startFinishTimer(float fTime)
	{
		yield return new WaitForSeconds(fTime);
		
		_onTweenAlphaFinished();
	}
	
	void _onTweenAlphaFinished()
	{
		if (m_iCurrentIndex >= 0)
		{
			splashScreenList[m_iCurrentIndex].SetActive(false);
		}

		m_iCurrentIndex++;

		//check finish
		if (!_checkFinshed())
		{
			//play next
			
			TweenAlpha tweenAlpha = splashScreenList[m_iCurrentIndex].GetComponent<TweenAlpha>();

			if (tweenAlpha == null)
			{
				tweenAlpha = splashScreenList[m_iCurrentIndex].AddComponent<TweenAlpha>();
			}

			tweenAlpha.from = 0f;
			
			splashScreenList[m_iCurrentIndex].SetActive(true);

			if (tweenAlpha.style == UITweener.Style.Once)
			{
				tweenAlpha.SetOnFinished(_onTweenAlphaReverse);
			}
			else
			{
				// These styles do not give a single finish callback, so the wait covers one fade
				// in and one fade out. A duration of 1.5 waits 3 seconds.
				StartCoroutine(_startFinishTimer(tweenAlpha.duration * 2));
			}
		}
		else
		{
			_enterLogin();
		}
	}
	
	void _onTweenAlphaReverse()
	{
		TweenAlpha tweenAlpha = splashScreenList[m_iCurrentIndex].GetComponent<TweenAlpha>();
		
		if (tweenAlpha != null )
		{
			tweenAlpha.PlayReverse();
			// Replaces the fade-in callback, so the end of the reversed fade moves on to the next
			// screen.
			tweenAlpha.SetOnFinished(_onTweenAlphaFinished);
		}
		else
		{
			_onTweenAlphaFinished();
		}
	}

	bool _checkFinshed()
	{
		// A null entry ends the sequence early, and any screens after it are skipped.
		if (m_iCurrentIndex < splashScreenList.Length && splashScreenList[m_iCurrentIndex] != null)
		{
			return false;
		}
		
		return true;
	}
}

/*
 * Toggle behaviour for clickable NGUI objects: a click flips value, and toggles that share a
 * nonzero group act as radio buttons, switching the others off when one turns on. Every enabled
 * toggle sits in a static list that the group search walks. The static current marks whose
 * onToggle callbacks are running, so nested state changes do not fire callbacks recursively. State
 * set before Start is only stored; Start then applies startsActive and fires callbacks if that
 * turns the toggle on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MbMToggle : MonoBehaviour 
{
    /// <summary>
    /// Non-null only while a toggle's onToggle list is executing, and then it names the toggle that
    /// fired.
    /// </summary>
    public static MbMToggle current;
    public int group = 0;
    public bool startsActive = false;
    public bool canOptionNone = true;

    [HideInInspector]
    public bool instantTween = false;

    private bool _isActive = false;
    private bool _started = false;

    public List<EventDelegate> onToggle = new List<EventDelegate>();

    public static BetterList<MbMToggle> list = new BetterList<MbMToggle>();

    public bool value
    {
        get
        {
            return _isActive;
        }
        set
        {
            // Turning off is refused only for a started toggle in a nonzero group with
            // canOptionNone false, so such a group cannot be left with nothing selected through
            // value.
            if (group == 0 || value || canOptionNone || !_started)
            {
                _set(value);
            }
        }
    }

	// Use this for initialization
	void Start () 
    {
        if (Application.isPlaying)
        {
            _started = true;
            bool instant = instantTween;
            instantTween = true;
            _set(startsActive, true);
            instantTween = instant;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnEnable()
    {
        list.Add(this);
    }
    private void OnDisable()
    {
        list.Remove(this);
    }

    void OnClick () 
    {
        if (enabled)
        {
            value = !value;
        }
	}

    private void _set(bool state, bool isToggle = false)
    {
        if (!_started)
        {
            _isActive = state;
            startsActive = state;
        }
        else if (_isActive != state)
        {
            _isActive = state;
            bool executeToggle = true;
            if (group != 0 && state)
            {
                // The scan restarts from zero whenever the list size changes, because callbacks of
                // switched-off toggles may enable or disable toggles and shift the indices.
                int i = 0;
                int imax = list.size;
                while (i < imax)
                {
                    MbMToggle mUTP = list[i];

                    if (mUTP != this && mUTP.group == group)
                    {
                        if (mUTP.value == true)
                        {
                            // If another member was on, this toggle's own callbacks wait 0.2
                            // seconds, after the switched-off member's callbacks have run.
                            executeToggle = false;
                        }
                        mUTP._set(false, true);
                    }

                    if (list.size != imax)
                    {
                        imax = list.size;
                        i = 0;
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
            if (state)
            {
                if (executeToggle)
                {
                    if (current == null)
                    {
                        current = this;
                        if (EventDelegate.IsValid(onToggle)) EventDelegate.Execute(onToggle);
                        current = null;  
                    }
                }
                else
                {
                    StartCoroutine(_waitToExecuteToggle());
                }
            }
            else
            {
                if (current == null)
                {
                    current = this;
                    if (EventDelegate.IsValid(onToggle)) EventDelegate.Execute(onToggle);
                    current = null;
                }
            }
        }
    }

    private IEnumerator _waitToExecuteToggle()
    {
        yield return new WaitForSeconds(0.2f);

        if (current == null)
        {
            current = this;
            if (EventDelegate.IsValid(onToggle)) EventDelegate.Execute(onToggle);
            current = null;
        }
    }
}

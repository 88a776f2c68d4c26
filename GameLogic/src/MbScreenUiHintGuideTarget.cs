/*
 * Finishes a screen-tap guide hint: the first new mouse press or touch that is neither over UI nor
 * on a function object calls OnHintFinish with this GameObject and removes the component.
 */
using UnityEngine;
using System.Collections.Generic;
using USpeedUI;

public class MbScreenUIHintGuideTarget : MonoBehaviour {

    public delegate void DeleHintFinish(GameObject guideObj);
    public MbScreenUIHintGuideTarget.DeleHintFinish OnHintFinish;

    private static readonly float checkRadius = 5f;

    public List<GameObject> ResponseObjects = new List<GameObject>();

    private int m_lastTouchCount = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Either mouse button counts. A touch counts only on the frame the touch count rises from
        // zero, so a held finger fires once.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            _onClickScreen();
        }
        else if (Input.touchCount > 0 && m_lastTouchCount == 0)
        {
            _onClickScreen();
        }
        m_lastTouchCount = Input.touchCount;
	}

    private void _onClickScreen()
    {
        // A press over UI or on a function object leaves the hint in place for the next press.
        if (CGlobalConfig.IsHoverUI() || CGlobalConfig.IsClickFunctionObject(false))
        {
            return;
        }
        if (OnHintFinish != null)
        {
            OnHintFinish.Invoke(gameObject);
        }
        DestroyImmediate(this);
    }

    private bool _isPositionReponse(Vector3 mousePosition)
    {
        foreach (GameObject go in ResponseObjects)
        {
            if (go == null)
            {
                return true;
            }
            Vector3 goScreenPos = Camera.main.WorldToScreenPoint(go.transform.position);
            if (Vector3.Distance(goScreenPos, mousePosition) <= checkRadius)
            {
                return true;
            }
        }
        return false;
    }
}

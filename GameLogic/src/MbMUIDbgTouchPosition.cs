/*
 * Debug overlay that, while switched on, shows the screen size, the touch position and its angle
 * around the screen centre. Labels update only while exactly one finger is held still; moving or
 * multiple touches leave the last values shown.
 */
using UnityEngine;

public class MbMUIDbgTouchPosition : MonoBehaviour 
{
    public UILabel m_ObjScreenW;
    public UILabel m_ObjScreenH;
    public UILabel m_ObjPosX;
    public UILabel m_ObjPosY;
    public UILabel m_ObjAngle;

    public GameObject m_ObjSwitchBtn;
    bool m_bStatisticOpen;

	void Start () 
    {
        if (m_ObjSwitchBtn)
        {
            UIEventListener.Get(m_ObjSwitchBtn).onClick = _CbSwitchBtnClickHandler;
        }
	}

    void Update() 
    {
        if (!m_bStatisticOpen)
            return;

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                string w = System.String.Format("ScreenW {0}", Screen.width);
                m_ObjScreenW.text = w;

                string h = System.String.Format("ScreenH {0}", Screen.height);
                m_ObjScreenH.text = h;

                string x = System.String.Format("PosX {0:F2}", Input.GetTouch(0).position.x);
                m_ObjPosX.text = x;

                string y = System.String.Format("PosY {0:F2}", Input.GetTouch(0).position.y);
                m_ObjPosY.text = y;

                Vector3 vec;
                vec = new Vector3();
                // Offsets from the centre; Screen.width / 2 is integer division, so odd sizes
                // round down.
                vec.x = Input.GetTouch(0).position.x - Screen.width/ 2;
                vec.y = Input.GetTouch(0).position.y - Screen.height / 2;
                // Vector3.Angle gives 0 to 180 degrees from straight up; touches right of centre
                // are mirrored into 180 to 360, so the angle runs counterclockwise from up, e.g.
                // directly right reads 270 and directly left reads 90.
                float angle = Vector3.Angle(vec, new Vector3(0, 1, 0));
                if (vec.x > 0)
                    angle = 360 - angle;

                string angleStr = System.String.Format("Angle {0:F2}", angle);
                m_ObjAngle.text = angleStr;

                return;
            }
        }
	}

    void _CbSwitchBtnClickHandler(GameObject target)
    {
        // Opening shows the labels, but they are filled only at the next stationary touch.
        if (!m_bStatisticOpen)
        {
            m_bStatisticOpen = true;
            target.GetComponent<UISprite>().spriteName = "BtnNormal";
            NGUITools.SetActive(m_ObjScreenW.gameObject, true);
            NGUITools.SetActive(m_ObjScreenH.gameObject, true);
            NGUITools.SetActive(m_ObjPosX.gameObject, true);
            NGUITools.SetActive(m_ObjPosY.gameObject, true);
            NGUITools.SetActive(m_ObjAngle.gameObject, true);
        }
        else
        {
            // Closing hides the labels, and Update then returns at once.
            m_bStatisticOpen = false;
            target.GetComponent<UISprite>().spriteName = "BtnDisabled";
            NGUITools.SetActive(m_ObjScreenW.gameObject, false);
            NGUITools.SetActive(m_ObjScreenH.gameObject, false);
            NGUITools.SetActive(m_ObjPosX.gameObject, false);
            NGUITools.SetActive(m_ObjPosY.gameObject, false);
            NGUITools.SetActive(m_ObjAngle.gameObject, false);
        }
    }
}

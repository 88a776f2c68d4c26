/*
 * Loading-screen variant that ignores tip text and reacts to progress only once it reaches 95,
 * hiding the first sprite object and showing the second through the UI manager.
 */
using UnityEngine;
using BrivaNex.UI;
using BrivaNex.Utility;

public class MbMUILoadingAnimation : CLoadingUpdate
{
    public GameObject m_ObjSprite1 = null;
    public GameObject m_ObjSprite2 = null;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void UpdateLoadingTip(string strTip)
    {

    }
    public override void UpdateLoadingValue(int iProgress)
    {
        // Calls below 95 change nothing, so once swapped the sprites are not swapped back by this
        // class.
        if (iProgress >= 95)
        {
            if (m_ObjSprite1 != null) {
                CUIManager.DeactiveUIObject(m_ObjSprite1, false);
            }

            if (m_ObjSprite2 != null) {
                CUIManager.ActiveUIObject(m_ObjSprite2, true);
            }
        }
    }
}

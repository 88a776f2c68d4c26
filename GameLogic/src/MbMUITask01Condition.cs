/*
 * Shows one required item of a task as a name and an owned/needed count. Both labels turn green
 * once the requirement is met and white otherwise, and both can be hidden or shown together.
 */
using UnityEngine;
using U3D_Render.EffectSystem;
using GameLogic;
using TalriTia.Utility;
using TalriTia;

public class MbMUITask01Condition : MonoBehaviour {

    //-------------------------------------------------------------
    // 内容对象
    public class CUIContent {
        public string ItemName = string.Empty;
        public int ItemNum = 0;
        public int ItemNeed = 0;
    }
    private CUIContent m_uiContent;

    public UILabel m_LblItem;
    public UILabel m_LblItemNum;

    /// <summary>
    /// uiContent must not be null, because it is read without a check.
    /// </summary>
    public void SetUIContent(CUIContent uiContent) {
        if(m_LblItem != null) {
            m_LblItem.text = uiContent.ItemName.ToString();
        }
        if(m_LblItemNum != null) {
            m_LblItemNum.text = string.Format("{0}/{1}", uiContent.ItemNum, uiContent.ItemNeed);
        }

        // The color tags wrap the text already set: with ItemNum 3 and ItemNeed 5 the count label
        // becomes [ffffff]3/5[-], and with 5 and 5 it becomes [00ff00]5/5[-]. A need of 0 always
        // counts as met.
        if(uiContent.ItemNum >= uiContent.ItemNeed) {
            // set info to green
            if(m_LblItem != null) {
                m_LblItem.text = string.Format("[00ff00]{0}[-]", m_LblItem.text);
            }
            if(m_LblItemNum != null) {
                m_LblItemNum.text = string.Format("[00ff00]{0}[-]", m_LblItemNum.text);
            }
        } else {
            // set info to white
            if(m_LblItem != null) {
                m_LblItem.text = string.Format("[ffffff]{0}[-]", m_LblItem.text);
            }
            if(m_LblItemNum != null) {
                m_LblItemNum.text = string.Format("[ffffff]{0}[-]", m_LblItemNum.text);
            }
        }
    }

    public void SetVisible(bool visible) {
        if(m_LblItem != null) {
            m_LblItem.gameObject.SetActive(visible);
        }
        if(m_LblItemNum != null) {
            m_LblItemNum.gameObject.SetActive(visible);
        }
    }
}

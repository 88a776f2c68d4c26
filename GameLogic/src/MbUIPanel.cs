/*
 * Wraps a UIPanel with an open, hidden or closed state and with depth control. ChangeState
 * activates or deactivates the game object according to the state transition. SetDepth places the
 * panel at a given depth and shifts all nested panels by the same amount, returning the highest
 * depth used so callers can stack the next panel above it.
 */
using UnityEngine;


[RequireComponent(typeof(UIPanel))]
public class MbUIPanel : MonoBehaviour
{
    public enum EPanelState
    {
        EPS_CLOSE, // 关闭了 比如连接没有了
        EPS_HIDE, // 隐藏了 还存在
        EPS_OPEN, // 显示了
    }

    EPanelState m_currentState;
    public EPanelState CurrentState
    {
        get { return m_currentState; }
    }

    int m_PanelLayer;
    public int PanelLayer { get { return m_PanelLayer; } }

    MbUIPanel m_parentPanel = null; // 相关联的panel，跟随panel
    public MbUIPanel RelatedPanel { get { return m_parentPanel; } set { m_parentPanel = value; } }

    public string m_PanelLayerName = string.Empty;

    /// <summary>
    /// Offset already added to nested panels; it is removed before a new one is applied, so
    /// repeated SetDepth calls do not accumulate.
    /// </summary>
    int m_appliedChildDepth = 0; // 子panel当前已加上的depth偏移
    // Use this for initialization

    void Awake()
    {
        m_currentState = EPanelState.EPS_OPEN;
    }

    public void SetLayer(int panelLayer) 
    {
        m_PanelLayer = panelLayer; 
    }
    // 设置
    public int SetDepth(int depth)
    { 
        UIPanel panelUI = gameObject.GetComponent<UIPanel>();
        if (panelUI == null)
        {
            return depth;
        }

        panelUI.depth = depth;
        depth = _adjustChildPanelDepth(gameObject, depth);
        return depth;
    }
    // 调整子panle的depth
    int _adjustChildPanelDepth(GameObject go, int adjustment)
    { 
        // Includes inactive children and the panel itself, which the loop skips.
        UIPanel [] childrenPanels = go.GetComponentsInChildren<UIPanel>(true);
        int transformDepth = adjustment;
        for (int i = 0; i < childrenPanels.Length; i++)
        {
            UIPanel panel = childrenPanels[i];
            if (panel.gameObject == go)
            {
                continue;
            }

            // E.g. a child authored at 2: SetDepth(10) makes it 2-0+10=12 and returns 12; a later
            // SetDepth(20) gives 12-10+20=22.
            panel.depth = panel.depth - m_appliedChildDepth + adjustment;
            if (panel.depth > transformDepth)
            {
                transformDepth = panel.depth;
            }
        }
        m_appliedChildDepth = adjustment;

        return transformDepth;
    }

    public bool ChangeState(EPanelState eState, bool bNotOpenClosed = false)
    {
        // Same state: nothing happens, and the object's active flag is not reapplied.
        if (m_currentState == eState)
        {
            return true;
        }

        switch (eState)
        {
            case EPanelState.EPS_CLOSE:
                {
                    NGUITools.SetActive(gameObject, false); // 隐藏panel
                }
                break;

            case EPanelState.EPS_HIDE:
                {
                    if (m_currentState == EPanelState.EPS_OPEN)
                    {
                        NGUITools.SetActive(gameObject, false); // 隐藏panel
                    }
                    else if (m_currentState == EPanelState.EPS_CLOSE)
                    {
                        // A closed panel cannot be hidden; it stays closed and false is returned.
                        return false;
                    }
                }
                break;

            case EPanelState.EPS_OPEN:
                {
                    // With bNotOpenClosed, a closed panel refuses to reopen; hidden panels always
                    // reopen.
                    if (m_currentState == EPanelState.EPS_CLOSE && bNotOpenClosed)
                    {
                        return false;
                    }

                    NGUITools.SetActive(gameObject, true);
                }
                break;
        }

        m_currentState = eState;

        return true;
    }
}

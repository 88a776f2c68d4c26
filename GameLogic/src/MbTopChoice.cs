/*
 * Shows a confirm/cancel widget that follows an object on screen and reports the choice through
 * CbChoiseHandler. Start spawns the widget under the 2D UI root with both buttons enabled, and
 * Update keeps it over a collider's bounds centre each frame. A button press calls the handler,
 * then destroys this component, whose OnDestroy deactivates the widget.
 */
using System;
using UnityEngine;

public class MbTopChoice : MonoBehaviour
{
    public delegate void CbChoice(bool result);
    public CbChoice CbChoiseHandler;

    private MbUIMakeDecision m_uiMakeDecision;
    public MbUIMakeDecision UIMakeDecision
    {
        get
        {
            return m_uiMakeDecision;
        }
    }

    private Camera m_cam3d;
    private Camera m_cam2d;

    void Start()
    {
        // Both cameras are cached once and passed to UpdatePosition every frame.
        m_cam2d = UICamera.mainCamera;
        m_cam3d = Camera.main;

        if (m_uiMakeDecision == null)
        {
            GameObject uiObject = MbUIManager.MInstance.SpawnUIObject(MbUIManager.MInstance.m_Obj2DUIRoot,
                CPrefabFile.MUI_MakeDecision);
            // If spawning fails, no widget exists, so Update and UpdateBtnState do nothing.
            if (uiObject == null)
            {
                return;
            }

            m_uiMakeDecision = uiObject.GetComponent<MbUIMakeDecision>();
            m_uiMakeDecision.OperateHandler = _cbOnBtnMakeDecision;
            var content = new MbUIMakeDecision.CUIContent();
            content.isCancelEnable = true;
            content.isConfirmEnable = true;
            m_uiMakeDecision.SetUIContent(content);
        }
    }

    void OnDestroy()
    {
        if (m_uiMakeDecision != null)
        {
            CUIManager.DeactiveUIObject(m_uiMakeDecision.gameObject, true);
            m_uiMakeDecision = null;
        }
    }

    void Update()
    {
        if (m_uiMakeDecision != null)
        {
            // Uses this object's collider, or its first child's when it has none; with neither,
            // the widget is not moved this frame.
            Collider collider = this.transform.collider;
            if (collider == null)
            {
                if (this.transform.childCount <= 0)
                {
                    return;
                }
                collider = this.transform.GetChild(0).collider;
            }

            if (collider == null)
            {
                return;
            }
            m_uiMakeDecision.UpdatePosition(m_cam3d, m_cam2d, collider.bounds.center);
        }
    }

    /// <summary>
    /// Has no effect until Start has created the widget.
    /// </summary>
    public void UpdateBtnState(bool confirmEnable, bool cancelEnable)
    {
        if (m_uiMakeDecision != null)
        {
            m_uiMakeDecision.IsConfirmEnable = confirmEnable;
            m_uiMakeDecision.IsCancelEnable = cancelEnable;
        }
    }

    private void _cbOnBtnMakeDecision(GameObject target, MbUIMakeDecision.EOperate eOperate, UnityEngine.Object param)
    {
        switch (eOperate)
        {
            case MbUIMakeDecision.EOperate.EO_CONFIRM:
                if (CbChoiseHandler != null)
                {
                    CbChoiseHandler(true);
                }
                // Destroys only this component, not its GameObject; OnDestroy then deactivates the
                // widget.
                Destroy(this);
                break;

            case MbUIMakeDecision.EOperate.EO_CANCEL:
                if (CbChoiseHandler != null)
                {
                    CbChoiseHandler(false);
                }
                Destroy(this);
                break;
        }
    }
}

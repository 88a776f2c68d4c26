/*
 * While alive, lifts its GameObject into the guide UI layer so it shows above the tutorial mask.
 * On Start it finds MUI_GuidePanel under the 2D UI root, and one frame later switches the object's
 * layer and, if that panel exists, moves it under the panel after saving the original parent and
 * local transform. OnDestroy puts back the saved layer and, if the object was moved, its parent
 * and transform. After each change the object is deactivated and reactivated, which reruns its
 * components' OnDisable/OnEnable handlers.
 */
using UnityEngine;
using System.Collections;

public class MbAutoHighlight : MonoBehaviour
{
    private int m_oldLayer;
    private int m_guideLayer;
    private Transform m_guidePanel = null;
    private Transform m_oldParent = null;
    private Vector3 m_oldPosition;
    private Quaternion m_oldRotation;
    private Vector3 m_oldScale;

    // Use this for initialization
    void Start()
    {
        m_guidePanel = MbUIManager.MInstance.m_Obj2DUIRoot.transform.Find("MUI_GuidePanel");
        m_guideLayer = LayerMask.NameToLayer(CLayerDefine.LYR_GUIDE);
        StartCoroutine(_beHighlight());
    }

    IEnumerator _beHighlight()
    {
        // Waits one frame before changing the layer and parent.
        yield return null;

        // Saved before the layer changes so OnDestroy can restore it.
        m_oldLayer = this.gameObject.layer;
        if (m_guidePanel != null)
        {      
            NGUITools.SetLayer(this.gameObject, m_guideLayer);
            m_oldParent = this.gameObject.transform.parent;
            m_oldPosition = this.gameObject.transform.localPosition;
            m_oldRotation = this.gameObject.transform.localRotation;
            m_oldScale = this.gameObject.transform.localScale;
            this.gameObject.transform.parent = m_guidePanel;
        }
        else
        {
            NGUITools.SetLayer(this.gameObject, m_guideLayer);
        }

        NGUITools.SetActive(this.gameObject, false);
        NGUITools.SetActive(this.gameObject, true);
    }

    void OnDestroy()
    {
        NGUITools.SetLayer(this.gameObject, m_oldLayer);
        // m_oldParent is only set when the guide panel was found; otherwise only the layer is
        // restored.
        if (m_oldParent != null)
        {
            this.gameObject.transform.parent = m_oldParent;
            this.gameObject.transform.localPosition = m_oldPosition;
            this.gameObject.transform.localRotation = m_oldRotation;
            this.gameObject.transform.localScale = m_oldScale;
        }

        NGUITools.SetActive(this.gameObject, false);
        NGUITools.SetActive(this.gameObject, true);
    }
}

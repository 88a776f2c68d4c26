/*
 * Shows loading tips and an integer percentage on optional NGUI labels and a slider, and resets
 * the display to zero in Start.
 */
using UnityEngine;
using BrivaNex.Utility;

public class MbMUILoadingProgress : CLoadingUpdate
{
    public UILabel m_ObjLoadingTip = null;
    public UISlider m_ObjProgressSlider = null;
    public UILabel m_ObjProgressValue = null;

    // Use this for initialization
    void Start()
    {
        UpdateLoadingValue(0);
    }

    // Update is called once per frame
    void Update()
    {
         
    }

    public override void UpdateLoadingTip(string strTip)
    {
        if (m_ObjLoadingTip != null) { 
            m_ObjLoadingTip.text = strTip;
        }
    }
    public override void UpdateLoadingValue(int iProgress)
    {
        if (m_ObjProgressValue != null)
        {
            m_ObjProgressValue.text = iProgress.ToString() + "%";
        }
        if (m_ObjProgressSlider != null)
        {
            // The percentage maps onto the slider's 0 to 1 range; for example 42 becomes 0.42, and
            // the value is not clamped here.
            m_ObjProgressSlider.value = (float)iProgress / 100.0f;
        }
    }
}

/*
 * Completes guides and applies their results. FinishGuide records a local guide in CGuideSystem
 * and tells MbGuideManager at once, while any other guide is sent to the server through
 * MbEntitySystem. OnFinishGuide handles the server's progress string: it stores the string on the
 * main player, reloads the completed-guide list from it, and passes the last guide ID on to
 * CGuideSystem and MbGuideManager. The singleton works like MbGuideManager's, created on demand if
 * no instance has woken yet.
 */
using UnityEngine;

using BrivaNex.Utility;

public class MbGuideSystem : BrivaNex.Network.CMonoBehaviour
{
    #region 静态单例
    static MbGuideSystem m_instance = null;
    public static MbGuideSystem MInstance
    {
        get
        {
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbGuideSystem m_instance == null");
                m_instance = new GameObject("MbGuideSystem").AddComponent<MbGuideSystem>();
            }

            return m_instance;
        }
    }
    #endregion

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // 完成指引
    // 传入的guideID为有效值
    public void FinishGuide(ushort guideID)
    {
        GameLogic.CGuideTmpl guideTmpl = GameLogic.CGuideTable.Instance.GetTmpl(guideID);
        if (guideTmpl == null)
        {
            CDebugOut.LogError("<FinishGuide> guideTmpl == null : " + guideID);
            return;
        }

        // Local guides finish on the client without a round trip.
        if (guideTmpl.GuideType == (int)CGuideEnum.EGuideType.E_LOCAL)
        {
            CGuideSystem.Instance.AddLocalGuideID(guideID);
            MbGuideManager.MInstance.OnFinishGuide(guideID);
        }
        else
        {
            // A server guide is only marked done when the reply reaches OnFinishGuide.
            MbEntitySystem.MInstance.SendFinishGuideMsgToGW(guideID);
        }
    }

    public void OnFinishGuide(string guideProgress)
    {
        GameLogic.CPlayerManager.Instance.MainPlayer.Attribute.GuideProgress = guideProgress;
        // The list is reloaded before OnGuideComplete and the manager callback, so completion
        // checks made from them already see the new progress.
        CGuideSystem.Instance.LoadGuideList(guideProgress);
        ushort guideID = CGuideSystem.Instance.GetLastGuideID(guideProgress);
        CGuideSystem.Instance.OnGuideComplete(guideID);

        MbGuideManager.MInstance.OnFinishGuide(guideID);
    }

}

/*
 * Pops up a ring of up to four action icons, each carrying an integer tag, a sprite and an
 * optional end time. SetUIContent copies the choices into the icon slots, hides unused slots,
 * attaches a cooldown component to each shown icon and records how many slots to animate, then
 * calls OnEnable, which flies those icons from a shared start point to surrounding positions with
 * iTween. A click on an icon hides the panel and reports that choice's tag to the owner's handler,
 * while the close button only hides the panel.
 */
using System;
using UnityEngine;
using BrivaNex.UI;
using TalriTia.Utility;

public class MbMUILobbySpring : MonoBehaviour
{
    /// <summary>
    /// Sizes both icon arrays and the choice list limit; the layout in OnEnable has positions for
    /// one to four icons.
    /// </summary>
    public const int MAX_ICON_NUM = 4;

    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    public enum EOperate : int
    {
        EO_INVALID = 0,
        EO_ICON_CLICK,
        EO_ICON_CLOSE
    }

    public enum EMenuType : int
    {
        E_PLANTING = 0,
        E_BUILDING,
        E_WATERING,
        E_HARVEST,
        E_HARVEST_COOLDOWN,
        E_FEED,
        E_CARESS,
        E_CHOPDOWN,
        E_UNEQUIP,
        E_BROKENSTONE,
        E_RAPIDFIN,
        E_COUNT
    }

    public class CUIContent
    {
        private CList<SChoice> m_listSpriteName = new CList<SChoice>();

        public CUIContent()
        {
            // The list's Limit is set to MAX_ICON_NUM to match the four icon slots.
            m_listSpriteName.Limit = MAX_ICON_NUM;
        }

        /// <summary>
        /// ChoiceTag is what the owner receives on click, an empty ChoiceSprite leaves its slot
        /// hidden, and an empty EndTimeStr gives the cooldown DateTime.MinValue.
        /// </summary>
        public struct SChoice {
            public int ChoiceTag;
            public string ChoiceSprite;
            public string EndTimeStr;
            public SChoice(int tag, string sprite, string endTime)
            {
                ChoiceTag = tag;
                ChoiceSprite = sprite;
                EndTimeStr = endTime;
            }
        }

        public CList<SChoice> ListChoices { get { return m_listSpriteName; } }

        /// <summary>
        /// Choices fill slots in the order they are added, so the first choice maps to icon 0.
        /// </summary>
        public void AddChoice(int choiceTag, string choiceSprite, string endTime = "")
        {
            SChoice choice = new SChoice(choiceTag, choiceSprite, endTime);
            m_listSpriteName.AddObject(choice);
        }
    };

    public class CCBParam : UnityEngine.Object
    {
        /// <summary>
        /// Overwritten with the clicked choice's tag just before each icon-click callback.
        /// </summary>
        public int ChoiceTag;
    };

    public class COPRecord
    {
    };

    /// <summary>
    /// Indexed by EMenuType, so entries must stay in enum order with one entry for each value
    /// before E_COUNT.
    /// </summary>
    static string[] menuSpriteName = { "PIC_IconPlant01", "PIC_IconBuild01", "PIC_IconWatering01", "PIC_IconHarvest01", 
                                         "PIC_IconHarvestCD01", "PIC_IconFeed01", "PIC_IconCaress01", "PIC_IconFell01", 
                                         "PIC_POPUP_Tmp01", "PIC_IconBrokestone01", "PIC_IconBuild01"
                                     };

    private CbOperateHandler m_cbOperateHandler;
    private CUIContent m_uiContent = null;
    private CCBParam m_cbParam = new CCBParam();
    private COPRecord m_opRecord = new COPRecord();

    public GameObject[] m_listObjIcon = new GameObject[MAX_ICON_NUM];
    public UISprite[] m_listSpriteIcon = new UISprite[MAX_ICON_NUM];
    public GameObject m_ObjCloseBtn = null;

    /// <summary>
    /// One past the last slot that received a sprite, not the number of visible icons.
    /// </summary>
    private int m_count = 0;

    public iTween.EaseType m_moveEasyType = iTween.EaseType.linear;
    public iTween.EaseType m_scaleEasyType = iTween.EaseType.spring;

    public static string GetMenuSpriteName(EMenuType eType)
    {
        if (eType < EMenuType.E_COUNT)
        {
            return menuSpriteName[(int)eType];
        }

        return string.Empty;
    }

    public CbOperateHandler OperateHandler
    {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }

    // Use this for initialization
    void Start()
    {
        for (int j = 0; j < m_listObjIcon.Length; j++)
        {
            if (m_listObjIcon[j] != null)
            {
                UIEventListener.Get(m_listObjIcon[j]).onClick = _CbIconClickHandler;
            }
        }

        if (m_ObjCloseBtn != null)
        {
            UIEventListener.Get(m_ObjCloseBtn).onClick = _CbCloseClickHandle;
        }
    }

    /// <summary>
    /// Runs when the panel becomes active and again from SetUIContent; with m_count at zero it does
    /// nothing.
    /// </summary>
    void OnEnable()
    {
        if (m_count > 0)
        {
            float durationTime = 0.5f;
            Vector2 flyOffset = new Vector2(140.0f, 75.0f);
            Vector3 iconPos = Vector3.zero + new Vector3(0.0f, 50.0f, 0.0f);
            // Icons start at local (0, 50, 0), and ScaleFrom grows each one from 0.12, a tenth of
            // 1.2, up to the 1.2 set just before the tweens.
            Vector3 scaleTarget = Vector3.one * 1.2f / 10.0f;

            Vector3[] iconEndPoss = new Vector3[m_count];
            // Targets lie 140 along each icon's own right axis and 75 along its up axis: one icon
            // goes right, two go upper and lower right, three add upper left, and four add lower
            // left.
            if (m_count == 1)
            {
                iconEndPoss[0] = iconPos + m_listObjIcon[0].transform.right * flyOffset.x;
            }
            else if (m_count == 2)
            {
                iconEndPoss[0] = iconPos + m_listObjIcon[0].transform.right * flyOffset.x + m_listObjIcon[0].transform.up * flyOffset.y;
                iconEndPoss[1] = iconPos + m_listObjIcon[1].transform.right * flyOffset.x - m_listObjIcon[1].transform.up * flyOffset.y;
            }
            else if (m_count == 3)
            {
                iconEndPoss[0] = iconPos + m_listObjIcon[0].transform.right * flyOffset.x + m_listObjIcon[0].transform.up * flyOffset.y;
                iconEndPoss[1] = iconPos + m_listObjIcon[1].transform.right * flyOffset.x - m_listObjIcon[1].transform.up * flyOffset.y;
                iconEndPoss[2] = iconPos - m_listObjIcon[2].transform.right * flyOffset.x + m_listObjIcon[2].transform.up * flyOffset.y;
            }
            else if (m_count == 4)
            {
                iconEndPoss[0] = iconPos + m_listObjIcon[0].transform.right * flyOffset.x + m_listObjIcon[0].transform.up * flyOffset.y;
                iconEndPoss[1] = iconPos + m_listObjIcon[1].transform.right * flyOffset.x - m_listObjIcon[1].transform.up * flyOffset.y;
                iconEndPoss[2] = iconPos - m_listObjIcon[2].transform.right * flyOffset.x + m_listObjIcon[2].transform.up * flyOffset.y;
                iconEndPoss[3] = iconPos - m_listObjIcon[3].transform.right * flyOffset.x - m_listObjIcon[3].transform.up * flyOffset.y;
            }

            for (int i = 0; i < m_count; i++)
            {
                // Inactive slots below m_count get a target but are not moved, so a gap left by an
                // empty choice stays hidden.
                if (m_listObjIcon[i] != null && m_listObjIcon[i].activeSelf)
                {
                    m_listObjIcon[i].transform.localPosition = iconPos;
                    m_listObjIcon[i].transform.localScale = Vector3.one * 1.2f;
                    iTween.MoveTo(m_listObjIcon[i], iTween.Hash("position", iconEndPoss[i], "islocal", true, "time", durationTime, "easetype", m_moveEasyType));
                    iTween.ScaleFrom(m_listObjIcon[i], iTween.Hash("scale", scaleTarget, "time", durationTime, "easetype", m_scaleEasyType));
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Null is ignored; slots with no icon object are skipped and never count toward m_count.
    /// </summary>
    public void SetUIContent(CUIContent uiContent)
    {
        if (uiContent == null)
            return;

        m_uiContent = uiContent;

        m_count = 0;

        for (int i = 0; i < m_listObjIcon.Length; i++)
        {
            if (m_listObjIcon[i] == null) continue;
            if (i < m_uiContent.ListChoices.Objects.Count)
            {
                if (!string.IsNullOrEmpty(m_uiContent.ListChoices.Objects[i].ChoiceSprite))
                {
                    m_listSpriteIcon[i].spriteName = m_uiContent.ListChoices.Objects[i].ChoiceSprite;
                    m_listObjIcon[i].SetActive(true);
                    // AddMissingComponent reuses a cooldown component already on the icon, so
                    // repeated calls do not stack new ones.
                    var timeCooldown = NGUITools.AddMissingComponent<MbUITimeCooldown>(m_listObjIcon[i].gameObject);
                    MbUITimeCooldown.CUIContent content = new MbUITimeCooldown.CUIContent();
                    content.EndTime = string.IsNullOrEmpty(m_uiContent.ListChoices.Objects[i].EndTimeStr) ?
                       DateTime.MinValue : CTimeUtil.ToDateTime(m_uiContent.ListChoices.Objects[i].EndTimeStr);
                    timeCooldown.SetUIContent(content);
                    // With sprites in slots 0 and 2 only, m_count ends at 3 while slot 1 stays
                    // hidden.
                    m_count = i + 1;
                }
                else
                {
                    m_listObjIcon[i].SetActive(false);
                }
            }
            else
            {
                m_listObjIcon[i].SetActive(false);
            }
        }

        // Calling OnEnable directly replays the fly-out with the new layout even when the panel is
        // already active.
        OnEnable();
    }

    /// <summary>
    /// Only hides the panel through the UI manager; no handler is called and EO_ICON_CLOSE is not
    /// sent.
    /// </summary>
    void _CbCloseClickHandle(GameObject target)
    {
        MbUIManager.MInstance.DeactiveUIPanel(gameObject);
    }

    void _CbIconClickHandler(GameObject target)
    {
        // Stays 0 when the target is not found among the slots, so such a click reports the first
        // choice's tag.
        int chocieIndex = 0;

        for (int i = 0; i < m_listObjIcon.Length; i++)
        {
            if (m_listObjIcon[i] == target)
            {
                chocieIndex = i;
                break;
            }
        }

        if (m_cbOperateHandler != null)
        {
            // The panel is hidden before the handler runs, and only when a handler is set; without
            // one a click leaves the panel open.
            MbUIManager.MInstance.DeactiveUIPanel(gameObject);
            // Relies on slot index and choice index matching, as SetUIContent filled them.
            m_cbParam.ChoiceTag = m_uiContent.ListChoices.Objects[chocieIndex].ChoiceTag;
            m_cbOperateHandler(target, EOperate.EO_ICON_CLICK, m_cbParam);
        }
    }
}

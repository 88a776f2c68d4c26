/*
 * Drives the lobby's main HUD by binding the assigned buttons to private click handlers, each of
 * which forwards a distinct EOperate value and a shared parameter object to the owner's
 * OperateHandler. Awake finds the system button and its experience sprite and stamina slider by
 * child path when the inspector left them empty, so Start and SetUIContent can use them.
 * SetUIContent stores the player, stamina limit and level experience and fills every label and
 * both bars, while OnPropertyChange later refreshes only the text labels from that stored content.
 * A press-and-hold coroutine can show or hide the shared-AR button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrivaNex.UI;
using BrivaNex.Utility;
using GameLogic;

public class MbMUILobbyMain : MonoBehaviour
{
    /// <summary>
    /// Signature the owner implements to receive clicks; in this class param is always the
    /// component's single CCBParam instance.
    /// </summary>
    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);

    /// <summary>
    /// Each button handler sends exactly one of these values; EO_INVALID is never sent by this
    /// class.
    /// </summary>
    public enum EOperate : int
    {
        EO_INVALID = 0,
        EO_SYSTEMBTN_CLICK,
        EO_TASKBTN_CLICK,
        EO_ACHIEVEMENTBTN_CLICK,
        EO_FRIENDBTN_CLICK,
        EO_CHATBTN_CLICK,
        EO_COININCBTN_CLICK,
        EO_ENERGYINCBTN_CLICK,
        EO_DIAMONDINCBTN_CLICK,
        EO_SWITCHBTN_CLICK,
        EO_TELEPORTBTN_CLICK,
        EO_ShareAR_Click,
    }

    /// <summary>
    /// Snapshot passed to SetUIContent; StaminaLimit and LevelExp act as the denominators for the
    /// stamina bar and the experience fill.
    /// </summary>
    public class CUIContent
    {
        public CPlayer Player;
        public int StaminaLimit;
        public int LevelExp;
    };

    public class CCBParam : UnityEngine.Object
    {
    };

    public class COPRecord
    {
    };

    /// <summary>
    /// Null until the owner sets OperateHandler; every click handler checks it and does nothing
    /// while it is null.
    /// </summary>
    private CbOperateHandler m_cbOperateHandler;
    private CUIContent m_uiContent = null;
    /// <summary>
    /// Created once and reused for every callback, so receivers see the same object each time.
    /// </summary>
    private CCBParam m_cbParam = new CCBParam();
    private COPRecord m_opRecord = new COPRecord();

    /// <summary>
    /// Bound to the share-AR click in Start and shown or hidden by the long-press coroutine.
    /// </summary>
    public GameObject m_ObjSharedAR = null;

    public GameObject m_ObjSystemBtn = null;
    public GameObject ObjFuncSetBtn = null;
    public GameObject m_ObjChatBtn = null;
    public GameObject m_ObjCoinInc = null;
    public GameObject m_ObjEnergyInc = null;
    public GameObject m_ObjDiamondInc = null;
    public GameObject m_ObjSwitchBtn = null;
    public GameObject m_ObjTeleportBtn = null;
    public GameObject m_ObjTaskBtn = null;
    public GameObject m_ObjAchievementBtn = null;
    public GameObject m_ObjFriendBtn = null;

    public UILabel m_LblPlayerName = null;
    public UILabel m_LblPlayerLevel = null;
    public UILabel m_LblStamina = null;
    public UILabel m_LblCoinValue = null;
    public UILabel m_LblEnergyValue = null;
    public UILabel m_LblDiamondValue = null;
    public UILabel m_LblTeleportCooldown = null;
    public UISlider m_SldLevel = null;
    public UISprite m_SprExp = null;
    public UISlider m_SldStamina = null;

    private bool trigger;

    public CbOperateHandler OperateHandler
    {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }

    /// <summary>
    /// Runs before Start, so a system button found here by its child path still gets its click
    /// handler there; the experience sprite and stamina slider are searched for only under that
    /// button and only when not set in the inspector.
    /// </summary>
    void Awake() 
    {
        if (m_ObjSystemBtn == null) {
            m_ObjSystemBtn = CObjectHelper.FindChildObjByPath(gameObject, "SpriteSystem");
        }

        if (m_ObjSystemBtn != null)
        {
            if (m_SprExp == null) {
                m_SprExp = CObjectHelper.FindChildComponentByPath<UISprite>(m_ObjSystemBtn, "SpriteExp");
            }

            if (m_SldStamina == null) {
                m_SldStamina = CObjectHelper.FindChildComponentByPath<UISlider>(m_ObjSystemBtn, "SpriteStamina");
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Each binding assigns onClick rather than adding to it, so any delegate already on that
        // listener is replaced.
        if (m_ObjSystemBtn != null)
        {
            UIEventListener.Get(m_ObjSystemBtn).onClick = _CbSystemBtnClickHandler;
        }

        if (m_ObjTaskBtn != null)
        {
            UIEventListener.Get(m_ObjTaskBtn).onClick = _CbTaskBtnClickHandler;
        }
        if (m_ObjAchievementBtn != null)
        {
            UIEventListener.Get(m_ObjAchievementBtn).onClick = _CbAchievementBtnClickHandler;
        }

        if (m_ObjFriendBtn != null)
        {
            UIEventListener.Get(m_ObjFriendBtn).onClick = _CbFriendBtnClickHandler;
        }

        if (m_ObjChatBtn != null)
        {
            UIEventListener.Get(m_ObjChatBtn).onClick = _CbChatBtnClickHandler;
        }

        if (m_ObjCoinInc != null)
        {
            UIEventListener.Get(m_ObjCoinInc).onClick = _CbCoinIncBtnClickHandler;
        }

        if (m_ObjEnergyInc != null)
        {
            UIEventListener.Get(m_ObjEnergyInc).onClick = _CbEnergyIncBtnClickHandler;
        }

        if (m_ObjDiamondInc != null)
        {
            UIEventListener.Get(m_ObjDiamondInc).onClick = _CbDiamondIncBtnClickHandler;
        }

        if (m_ObjSwitchBtn != null)
        {
            UIEventListener.Get(m_ObjSwitchBtn).onClick = _CbSwitchBtnClickHandler;
        }

        if (m_ObjTeleportBtn != null)
        {
            UIEventListener.Get(m_ObjTeleportBtn).onClick = _CbTeleportBtnClickHandler;
        }

        if (m_ObjSharedAR != null)
        {
            UIEventListener.Get(m_ObjSharedAR).onClick = _CbShareARClickHandler;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A null argument is ignored and keeps the earlier content; otherwise all labels are written
    /// from the player's attributes and both bars are recalculated.
    /// </summary>
    public void SetUIContent(CUIContent uiContent)
    {
        if (uiContent == null)
            return;

        m_uiContent = uiContent;

        if (m_LblPlayerName != null)
        {
            m_LblPlayerName.text = m_uiContent.Player.PlayerName.ToString();
        }

        if (m_LblPlayerLevel != null)
        {
            m_LblPlayerLevel.text = m_uiContent.Player.Attribute.Level.ToString();
        }

        if (m_LblStamina != null)
        {
            m_LblStamina.text = m_uiContent.Player.Attribute.Stamina.ToString() + "/" + m_uiContent.StaminaLimit.ToString();
        }

        if (m_LblCoinValue != null)
        {
            m_LblCoinValue.text = m_uiContent.Player.Attribute.Coin.ToString();
        }

        if (m_LblEnergyValue != null)
        {
            m_LblEnergyValue.text = m_uiContent.Player.Attribute.Energy.ToString();
        }

        if (m_LblDiamondValue != null)
        {
            m_LblDiamondValue.text = m_uiContent.Player.Attribute.Diamond.ToString();
        }

        if (m_SprExp != null)
        {
            // The fill is the fraction of the level requirement reached, for example 30 of 120
            // gives 0.25; at or above the requirement the fill drops to empty rather than full.
            if (m_uiContent.Player.Attribute.Exp < m_uiContent.LevelExp) {
                m_SprExp.fillAmount = (float)m_uiContent.Player.Attribute.Exp / (float)m_uiContent.LevelExp;
            } else {
                m_SprExp.fillAmount = 0.0f;
            }
        }

        if (m_SldStamina != null)
        {
            // Stamina is handled the other way round: 45 of 60 gives 0.75, while 60 or more shows
            // a full bar.
            if (m_uiContent.Player.Attribute.Stamina < m_uiContent.StaminaLimit)
            {
                m_SldStamina.value = (float)m_uiContent.Player.Attribute.Stamina / (float)m_uiContent.StaminaLimit;
            }
            else
            {
                m_SldStamina.value = 1.0f;
            }
        }
    }

    /// <summary>
    /// Rereads the player object stored by SetUIContent so changed attributes reach the labels,
    /// leaving the experience sprite and stamina slider untouched; it returns early when no content
    /// was stored yet or the stored player is null.
    /// </summary>
    public void OnPropertyChange()
    {
        if (m_uiContent == null)
            return;
        if (m_uiContent.Player == null)
            return;

        if (m_LblPlayerName != null)
        {
            m_LblPlayerName.text = m_uiContent.Player.PlayerName.ToString();
        }

        if (m_LblPlayerLevel != null)
        {
            m_LblPlayerLevel.text = m_uiContent.Player.Attribute.Level.ToString();
        }

        if (m_LblStamina != null)
        {
            m_LblStamina.text = m_uiContent.Player.Attribute.Stamina.ToString() + "/" + m_uiContent.StaminaLimit.ToString();
        }

        if (m_LblCoinValue != null)
        {
            m_LblCoinValue.text = m_uiContent.Player.Attribute.Coin.ToString();
        }

        if (m_LblEnergyValue != null)
        {
            m_LblEnergyValue.text = m_uiContent.Player.Attribute.Energy.ToString();
        }

        if (m_LblDiamondValue != null)
        {
            m_LblDiamondValue.text = m_uiContent.Player.Attribute.Diamond.ToString();
        }
    }

    /// <summary>
    /// The click handlers differ only in the EOperate value they report; target is the clicked
    /// object supplied by UIEventListener.
    /// </summary>
    void _CbSystemBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_SYSTEMBTN_CLICK, m_cbParam);
        }
    }

    void _CbTaskBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_TASKBTN_CLICK, m_cbParam);
        }
    }

    void _CbAchievementBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_ACHIEVEMENTBTN_CLICK, m_cbParam);
        }
    }

    void _CbFriendBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_FRIENDBTN_CLICK, m_cbParam);
        }
    }

    void _CbChatBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_CHATBTN_CLICK, m_cbParam);
        }
    }

    void _CbCoinIncBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_COININCBTN_CLICK, m_cbParam);
        }
    }

    void _CbEnergyIncBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_ENERGYINCBTN_CLICK, m_cbParam);
        }
    }

    void _CbDiamondIncBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_DIAMONDINCBTN_CLICK, m_cbParam);
        }
    }

    void _CbSwitchBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            // Flips the button between its two named sprite images before notifying the owner, so
            // the image shows the new state; with no handler set the image is not flipped either.
            if (m_ObjSwitchBtn.GetComponent<UISprite>().spriteName == "PIC_SwitchButton101")
            {
                m_ObjSwitchBtn.GetComponent<UISprite>().spriteName = "PIC_SwitchButton201";
            }
            else
            {
                m_ObjSwitchBtn.GetComponent<UISprite>().spriteName = "PIC_SwitchButton101";
            }
            m_cbOperateHandler(target, EOperate.EO_SWITCHBTN_CLICK, m_cbParam);
            // Runs after the owner's handler, asking the UI manager to close all panels above 1.
            MbUIManager.MInstance.CloseAllUIPanelAbove(1);
        }
    }

    void _CbTeleportBtnClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_TELEPORTBTN_CLICK, m_cbParam);
        }
    }

    /// <summary>
    /// Pressing starts the hold timer, and releasing stops every coroutine on this component, which
    /// ends that timer.
    /// </summary>
    void _CbHiddenMenuClickHandler(GameObject target, bool b)
    {
        if (b)
        {
            StartCoroutine(PressIE(target));
        }
        else 
        {
            StopAllCoroutines();
        }
    }

    IEnumerator PressIE(GameObject target)
    {
        float totalPress = 0.0f;
        float tick = 0.0f;
        while (true)
        {
            totalPress += Time.deltaTime;
            tick += Time.deltaTime;
            // Both counters grow by the frame time; from 5 seconds of holding it logs every frame
            // and toggles the shared-AR object whenever tick exceeds 5, then restarts tick at 0.
            // Holding about 5.02 s toggles once, and the next toggle comes roughly 5 s later.
            if (totalPress >= 5)
            {
                Debug.Log("long click");
                if (tick > 5)
                {
                    tick = 0;
                    m_ObjSharedAR.SetActive(!m_ObjSharedAR.activeInHierarchy);
                }
            }

            yield return null;
        }
    }

    void _CbShareARClickHandler(GameObject target)
    {
        if (m_cbOperateHandler != null)
        {
            m_cbOperateHandler(target, EOperate.EO_ShareAR_Click, m_cbParam);
        }
    }
}

/*
 * Renders one backpack entry from a CUIContent and reports clicks on usable entries to its owner.
 * Awake sets the sprite names and finds the child labels and sprites by path; SetUIContent then
 * fills them, with separate branches for unlocked and locked items. A click raises EO_PLANT_CLICK
 * with the item template only when the entry is unlocked and below its limit. The same condition
 * picks the unlocked frame sprite.
 */
using UnityEngine;
using System;
using UILib;
using GameLogic;
using BrivaNex;
using TalriTia.Utility;
using TalriTia.Net;

public class MbUIBackPack01Item : MonoBehaviour
{
    #region variable and get set func
    public string m_StrCoinIcon = string.Empty;
    public string m_StrDiamondIcon = string.Empty;
    public string m_StrLockBack = string.Empty;
    public string m_StrUnlockBack = string.Empty;

    public CbOperateHandler OperateHandler
    {
        get { return m_cbOperateHandler; }
        set { m_cbOperateHandler = value; }
    }
    private CbOperateHandler m_cbOperateHandler;
    private CUIContent m_uiContent;

    public UILabel m_LblName;
    public UILabel m_LblCount;
    public UILabel m_LblPrice;
    public UILabel m_LblDesc;

    public UISprite m_SprFrame;
    public UISprite m_SprMoneyType;
    public UISprite m_SprPreview;
    #endregion variable and get set func

    #region class
    public class CUIContent
    {
        public CItemTmpl itemTmpl;
        public CPlayer player;
        public int count;
        public int limit;
        public bool isUnlocked;
        public byte unlockLevel;
    }

    private CCBParam m_cbParam = new CCBParam();
    public class CCBParam : UnityEngine.Object
    {
        public CItemTmpl itemTmpl;
    }

    /// <summary>
    /// 击碎后,操作记录
    /// </summary>
    private COPRecord m_opRecord = new COPRecord();
    public class COPRecord
    {
    }

    public delegate void CbOperateHandler(GameObject target, EOperate eOperate, UnityEngine.Object param);
    #endregion class

    #region Unity func
    public enum EOperate
    {
        EO_INVALID=0,
        EO_PLANT_CLICK,
    }

    // Use this for initialization
    void Awake()
    {
        // These assignments override any value set in the inspector on every wake.
        m_StrCoinIcon = "PIC_GoldIconSmall01";
        m_StrDiamondIcon = "PIC_DiamondIconSmall01";
        m_StrLockBack = "PIC_ItemBottom101";
        m_StrUnlockBack = "PIC_ItemBottom201";

        m_LblName = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "LabelName");
        m_LblCount = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "LabelCount");
        m_LblPrice = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "SpriteMoney/LabelPrice");
        m_LblDesc = CObjectHelper.FindChildComponentByPath<UILabel>(gameObject, "LabelInfo");

        // The frame sprite sits on the root object itself. The other widgets are children found by
        // relative path, and any that is missing stays null and is skipped later.
        m_SprFrame = gameObject.GetComponent<UISprite>();
        m_SprMoneyType = CObjectHelper.FindChildComponentByPath<UISprite>(gameObject, "SpriteMoney");
        m_SprPreview = CObjectHelper.FindChildComponentByPath<UISprite>(gameObject, "SpriteIcon01");
    }
    void Start()
    {
        // The whole entry is the click target.
        UIEventListener.Get(gameObject).onClick = _cbOnClickItemSelf;
    }
    #endregion

    #region operating func
    public void SetUIContent(CUIContent uiContent)
    {
        m_uiContent = uiContent;
        // Requires itemTmpl to be set; the type decides whether the name and count get the seed or
        // crop suffix.
        CItemEnum.EItemType eItemType = (CItemEnum.EItemType)m_uiContent.itemTmpl.Type;

        if (m_LblName != null)
        {
            m_LblName.text = m_uiContent.itemTmpl.Name.ToString();
            if (eItemType == CItemEnum.EItemType.EIT_PLANT_SEED)
            {
                // Seeds and crops get a localized suffix in parentheses after the name; other
                // types show the bare name.
                m_LblName.text += string.Format("({0})", CLanguageManager.Get("loc_short_plant"));
            }
            else if (eItemType == CItemEnum.EItemType.EIT_PLANT_CROP)
            {
                m_LblName.text += string.Format("({0})", CLanguageManager.Get("loc_short_crop"));
            }
        }

        if (m_uiContent.isUnlocked)
        {
            if (m_LblDesc != null)
            {
                m_LblDesc.text = m_uiContent.itemTmpl.Description.ToString();
            }
            if (m_LblCount != null)
            {
                // The count is shown only when the limit is positive; for example, count 3 and
                // limit 5 give 3/5. A limit of zero or less hides the label.
                if (m_uiContent.limit > 0)
                {
                    m_LblCount.enabled = true;
                    m_LblCount.text = m_uiContent.count.ToString() + "/" + m_uiContent.limit.ToString();
                    if (eItemType == CItemEnum.EItemType.EIT_PLANT_SEED)
                    {
                        m_LblCount.text += string.Format("({0})", CLanguageManager.Get("loc_short_plant"));
                    }
                    else if (eItemType == CItemEnum.EItemType.EIT_PLANT_CROP)
                    {
                        m_LblCount.text += string.Format("({0})", CLanguageManager.Get("loc_short_crop"));
                    }
                }
                else
                {
                    m_LblCount.enabled = false;
                }
            }
            if (m_SprMoneyType != null)
            {
                m_SprMoneyType.enabled = true;
                // Any selling type other than diamond uses the coin icon.
                if (m_uiContent.itemTmpl.SellingType == (byte)CItemEnum.EMoneyType.EMT_DIAMOND)
                {
                    m_SprMoneyType.spriteName = m_StrDiamondIcon;
                }
                else
                {
                    m_SprMoneyType.spriteName = m_StrCoinIcon;
                }
            }
            if (m_LblPrice != null)
            {
                m_LblPrice.enabled = true;
                // show red color when player has not enough coin and diamond.
                Color sprPriceColor = Color.red;
                // Starts red and turns white only when the player is known and holds at least the
                // price in the matching currency; for example, a price of 100 against 80 coins
                // stays red.
                if (m_uiContent.itemTmpl.SellingType == (byte)CItemEnum.EMoneyType.EMT_DIAMOND)
                {
                    if (m_uiContent.player != null && m_uiContent.itemTmpl.SellingPrice <= m_uiContent.player.Attribute.Diamond)
                    {
                        sprPriceColor = Color.white;
                    }
                }
                else
                {
                    if (m_uiContent.player != null && m_uiContent.itemTmpl.SellingPrice <= m_uiContent.player.Attribute.Coin)
                    {
                        sprPriceColor = Color.white;
                    }
                }
                // Wraps the price in NGUI color markup: the color code in brackets before it and
                // [-] after it.
                m_LblPrice.text = "[" + NGUIText.EncodeColor(sprPriceColor) + "]" + m_uiContent.itemTmpl.SellingPrice.ToString() + "[-]";
            }
            if (m_SprFrame != null)
            {
                // An entry at or above a positive limit uses the locked background, matching the
                // click check that ignores full entries.
                if (m_uiContent.limit > 0 && m_uiContent.count >= m_uiContent.limit)
                {
                    m_SprFrame.spriteName = m_StrLockBack.ToString();
                }
                else
                {
                    m_SprFrame.spriteName = m_StrUnlockBack.ToString();
                }
            }
            if (m_SprPreview != null)
            {
                // An empty icon name hides the preview instead of showing a blank sprite.
                if (string.IsNullOrEmpty(m_uiContent.itemTmpl.IconName))
                {
                    NGUITools.SetActive(m_SprPreview.gameObject, false);
                }
                else
                {
                    NGUITools.SetActive(m_SprPreview.gameObject, true);
                    m_SprPreview.spriteName = m_uiContent.itemTmpl.IconName.ToString();
                }
            }
        }
        else
        {
            if (m_LblDesc != null)
            {
                // Locked entries show the unlock level in the localized description and hide the
                // count, currency and price.
                m_LblDesc.text = CLanguageManager.Get("loc_item_unlock", new string[] { m_uiContent.unlockLevel.ToString() });
            }
            if (m_LblCount != null)
            {
                m_LblCount.enabled = false;
            }
            if (m_SprMoneyType != null)
            {
                m_SprMoneyType.enabled = false;
            }
            if (m_LblPrice != null)
            {
                m_LblPrice.enabled = false;
            }
            if (m_SprFrame != null)
            {
                m_SprFrame.spriteName = m_StrLockBack.ToString();
            }
            if (m_SprPreview != null)
            {
                // Locked entries use their own lock icon, and the preview is hidden when that name
                // is empty.
                if (string.IsNullOrEmpty(m_uiContent.itemTmpl.LockIconName))
                {
                    NGUITools.SetActive(m_SprPreview.gameObject, false);
                }
                else
                {
                    NGUITools.SetActive(m_SprPreview.gameObject, true);
                    m_SprPreview.spriteName = m_uiContent.itemTmpl.LockIconName.ToString();
                }
            }
        }
    }
    #endregion operating func

    #region call back func
    private void _cbOnClickItemSelf(GameObject target)
    {
        // Relies on SetUIContent having run first; locked entries never raise a click.
        if (m_uiContent.isUnlocked == false)
        {
            return;
        }

        // Full entries, where the count has reached a positive limit such as 5 of 5, are also
        // ignored.
        if (m_uiContent.limit > 0 && m_uiContent.count >= m_uiContent.limit)
        {
            return;
        }

        if (m_cbOperateHandler != null)
        {
            CCBParam a = new CCBParam();
            a.itemTmpl = m_uiContent.itemTmpl;

            m_cbOperateHandler(target, EOperate.EO_PLANT_CLICK, a);
        }
    }
    #endregion call back func
}

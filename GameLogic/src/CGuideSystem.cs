/*
 * Keeps the list of guide IDs the main player has completed and grants each guide's rewards when
 * it ends. LoadGuideList rebuilds the list from a ';'-joined progress string plus a copy kept in
 * PlayerPrefs under a per-player key. AddLocalGuideID adds to the list and, when networking, to
 * that PlayerPrefs copy. AddGuideProgressStr and GetLastGuideID build and read the same ';'-joined
 * format used by the player's GuideProgress attribute. OnClear drops both the cached key and the
 * list, so the next key is built from whichever player is main at that point.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GameLogic;           //存储的类

public class CGuideSystem : TalriTia.Utility.CSingleton<CGuideSystem>
{
    private static readonly string LOCALGUIDEPROGRESS_PREFIX = "LOCALGUIDEPROGRESS_";

    /// <summary>
    /// May hold the same ID more than once, since LoadGuideList appends both sources without
    /// checking; lookups go through IsContainGuideID, which only tests for presence.
    /// </summary>
    private List<ushort> m_completeGuideRef;//已经完成的引导列表
    /// <summary>
    /// Empty until LocalGuideProgressName first builds it; OnClear resets it.
    /// </summary>
    private string m_localGuideProgressName = string.Empty;//本地引导进度的存储键名

    protected CGuideSystem() 
    {
        m_completeGuideRef = new List<ushort>();
    }

    public string LocalGuideProgressName
    {
        get
        {
            // Built once and cached. With no main player an empty string is returned without
            // caching, so a later call can still build it. Example: InstID 1234 gives
            // LOCALGUIDEPROGRESS_1234.
            if (string.IsNullOrEmpty(m_localGuideProgressName))
            {
                if (TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer == null)
                {
                    return string.Empty;
                }
                m_localGuideProgressName = LOCALGUIDEPROGRESS_PREFIX + TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.InstID.ToString();
            }

            return m_localGuideProgressName;
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void OnClear()
    {
        m_localGuideProgressName = string.Empty;
        m_completeGuideRef.Clear();
    }

    /// <summary>
    /// 引导结束后，奖励发放
    /// </summary>
    /// <param name="guideID">引导ID</param>
    public void OnGuideComplete(ushort guideID)
    {

        // An ID with no template grants nothing.
        CGuideTmplEx guideTmpl = TalriTia.Utility.CSingleton<CGuideTableEx>.Instance.GetTmplEx(guideID);
        if (guideTmpl == null)
        {
            return;
        }
        foreach (CGuideTmplEx.SGuideReward newItem in guideTmpl.GuideRewardList)
        {
            CPlayer playerData = TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer;
            // Popups sit around the screen centre: coin 30 pixels to the left, exp 30 to the
            // right, item at the centre, each converted through the UI camera.
            Vector3 screenPos = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f);
            CGuideEnum.EGuideReward type = (CGuideEnum.EGuideReward)newItem.rewardType;
            // A reward type that matches none of the cases grants nothing and sends no event.
            switch (type)
            {
                case CGuideEnum.EGuideReward.EGR_COIN:
                    playerData.Attribute.Coin += newItem.num;
                    //新获得的物品显示飘动
                    UserEvent.CEntityInfoChange coinChange = new UserEvent.CEntityInfoChange();
                    coinChange.m_type = UserEvent.CEntityInfoChange.EInfoType.E_COIN;
                    coinChange.m_numChange = newItem.num;
                    coinChange.position = UICamera.mainCamera.ScreenToWorldPoint(screenPos - new Vector3(30.0f, 0.0f));
                    coinChange.isWorldPos = false;
                    TalriTia.Utility.CSingleton<CSessionEventManager>.Instance.SendEvent(coinChange);
                    break;
                case CGuideEnum.EGuideReward.EGR_DIAMOND:
                    break;
                case CGuideEnum.EGuideReward.EGR_EXP:
                    // Experience goes through CEntitySystem, while coin is added straight to the
                    // attribute.
                    TalriTia.Utility.CSingleton<CEntitySystem>.Instance.AddPlayerExp(playerData, newItem.num);

                    UserEvent.CEntityInfoChange expChange = new UserEvent.CEntityInfoChange();
                    expChange.m_type = UserEvent.CEntityInfoChange.EInfoType.E_EXP;
                    expChange.m_numChange = newItem.num;
                    expChange.position = UICamera.mainCamera.ScreenToWorldPoint(screenPos + new Vector3(30.0f, 0.0f));
                    expChange.isWorldPos = false;
                    TalriTia.Utility.CSingleton<CSessionEventManager>.Instance.SendEvent(expChange);
                    break;
                case CGuideEnum.EGuideReward.EGR_ITEM:
                    TalriTia.Utility.CSingleton<CItemSystem>.Instance.AddItem(newItem.id, newItem.num);
                    //新获得的物品显示飘动
                    UserEvent.CItemNumAdd itemNumAdd = new UserEvent.CItemNumAdd();
                    itemNumAdd.m_itemID = newItem.id;
                    itemNumAdd.m_numChange = newItem.num;
                    itemNumAdd.position = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
                    itemNumAdd.isWorldPos = false;
                    TalriTia.Utility.CSingleton<CSessionEventManager>.Instance.SendEvent(itemNumAdd);
                    break;
            }
        }
    }

    /// <summary>
    /// 将以前的引导完成的字符串转化为id列表
    /// </summary>
    /// <param name="guideListStr">引导完成的字符串</param>
    public void LoadGuideList(string guideListStr)
    {
        // Replaces the current list rather than merging with it. The passed-in string is loaded
        // first, then the PlayerPrefs copy, so an ID found in both appears twice.
        m_completeGuideRef.Clear();
        if (!string.IsNullOrEmpty(guideListStr))
        {
            ushort[] oldGuideItems;
            CTableHelper.SplitString<ushort>(guideListStr, ';', out oldGuideItems);
            m_completeGuideRef.AddRange(oldGuideItems);
        }
        // Without a main player there is no key, so only the passed-in string is loaded.
        if (string.IsNullOrEmpty(LocalGuideProgressName))
        {
            return;
        }
        // PlayerPrefs.GetString returns an empty string when the key is absent.
        string localProgress = PlayerPrefs.GetString(LocalGuideProgressName);
        ushort[] localGuideItems;
        CTableHelper.SplitString<ushort>(localProgress, ';', out localGuideItems);
        m_completeGuideRef.AddRange(localGuideItems);
    }

    /// <summary>
    /// Returns the player's GuideProgress with guideID appended: "5;9" and 12 give "5;9;12", and an
    /// empty value gives "12". It neither stores the result nor touches the completed list, and it
    /// needs a main player.
    /// </summary>
    public string AddGuideProgressStr(ushort guideID)
    {
        string oldGuideStr = TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.GuideProgress;

        if (String.IsNullOrEmpty(oldGuideStr))
        {
            oldGuideStr = guideID.ToString();
        }
        else
        {
            oldGuideStr = oldGuideStr + ';' + guideID.ToString();
        }
        return oldGuideStr;
    }

    public bool IsContainGuideID(ushort guideID)
    {
        // A linear scan. Duplicates in the list do not change the answer.
        return m_completeGuideRef.Exists(refer =>
        {
            return refer == guideID;
        });
    }

    /// <summary>
    /// Reads the ID after the last ';': "3;7;12" gives 12, "12" gives 12, and a trailing ';' or an
    /// empty string gives 0. A non-numeric last part, or a value above 65535, makes
    /// Convert.ToUInt16 throw.
    /// </summary>
    public ushort GetLastGuideID(string guideProgress)
    {
        int index = guideProgress.LastIndexOf(';');
        string guideStr = string.Empty;
        if (index == -1)
        {
            guideStr = guideProgress;
        }
        else
        {
            guideStr = guideProgress.Substring(index + 1);
        }
        if (string.IsNullOrEmpty(guideStr))
        {
            return 0;
        }
        return Convert.ToUInt16(guideStr);
    }

    public void AddLocalGuideID(ushort guideID)
    {
        // A repeated ID returns early, so neither the list nor the PlayerPrefs string grows from a
        // second call.
        if (IsContainGuideID(guideID))
        {
            return;
        }

        m_completeGuideRef.Add(guideID);

        // Only the networking path writes PlayerPrefs; otherwise, within this class, the ID is
        // held only in the list until OnClear.
        if (TalriTia.Utility.CSingleton<CGlobalConfig>.Instance.IsNetworking)
        {
            //保存一份进度到PlayPrefs
            if (string.IsNullOrEmpty(LocalGuideProgressName))
            {
                return;
            }
            string localProgress = PlayerPrefs.GetString(LocalGuideProgressName);
            if (string.IsNullOrEmpty(localProgress))
            {
                localProgress = guideID.ToString();
            }
            else
            {
                localProgress = localProgress + ";" + guideID.ToString();
            }
            PlayerPrefs.SetString(LocalGuideProgressName, localProgress);
        }
    }

    /// <summary>
    /// Unlike AddLocalGuideID, there is no duplicate check, and the ID goes into the player's
    /// GuideProgress attribute instead of PlayerPrefs.
    /// </summary>
    public void DebugAddGuideID(ushort guideID)
    {
        m_completeGuideRef.Add(guideID);
        if (String.IsNullOrEmpty(TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.GuideProgress))
        {
            TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.GuideProgress = guideID.ToString();
        }
        else
        {
            TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.GuideProgress = TalriTia.Utility.CSingleton<CPlayerManager>.Instance.MainPlayer.Attribute.GuideProgress + ";" + guideID.ToString();
        }
    }
}

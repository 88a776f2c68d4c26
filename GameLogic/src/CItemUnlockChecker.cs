/*
 * Works out how many of an item the main player may have and at which level it unlocks, by reading
 * the item table and the per-level player table. GetItemLimit and GetItemUnlockLevel read the
 * tables directly on each call. _tryToCheckItem and _checkedAndCache instead scan every level from
 * 1 up to the player's level and cache the result in m_itemUnlockData. m_itemCurrentLevel stores
 * the level each item was last scanned at, so a scan only runs again after the player levels up.
 * The two _is*Unlocked helpers parse the semicolon-separated lists stored in each level row.
 */
using System;
using System.Collections.Generic;
using TalriTia.Utility;
using GameLogic;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using UnityEngine;

public class CItemUnlockChecker
{
    /// <summary>
    /// 记录当前的等级
    /// </summary>
    private Dictionary<ushort, byte> m_itemCurrentLevel = new Dictionary<ushort, byte>();

    /// <summary>
    /// 记录解锁了的道具
    /// </summary>
    private Dictionary<ushort, SUnlockData> m_itemUnlockData = new Dictionary<ushort, SUnlockData>();

    /// <summary>
    /// A value type, so a copy read from m_itemUnlockData must be written back for a change to
    /// stick.
    /// </summary>
    public struct SUnlockData
    {
        /// <summary>
        /// 物品解锁等级
        /// </summary>
        public byte unlockLevel;

        /// <summary>
        /// 当前限制量
        /// </summary>
        public int unlockLimit;
    }

    public CItemUnlockChecker()
    {
        
    }

    /// <summary>
    /// 获得当前的限制量
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int GetItemLimit(ushort itemID)
    {
        // Returns -1 when there is no main player, no item template, or the item is above the
        // player's level; otherwise a positive cap, or 0 when no rule applies.
        CPlayer player = CPlayerManager.Instance.MainPlayer;
        if (player == null)
        {
            CDebugOut.LogError("<CItemLimitChecker.GetItemLimit> MainPlayer == null");
            return -1;
        }

        CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(itemID);
        if (itemTmpl == null)
        {
            CDebugOut.LogError(string.Format("<CItemLimitChecker.GetItemLimit> itemTmpl<{0}> == null", itemID));
            return -1;
        }

        // -1 marks the item as still locked, which callers can tell apart from a cap of 0.
        if (itemTmpl.Lv > player.Attribute.Level)
        {
            return -1;
        }

        switch ((CItemEnum.EItemType)itemTmpl.Type)
        {
            case CItemEnum.EItemType.EIT_CREATURE:
                // UpLimit holds "level-limit" pairs separated by ';'. It is scanned from the last
                // pair backwards, and the first pair whose level the player has reached wins.
                // Example: "1-5;10-8;20-12" at level 15 skips 20-12 and returns 8.
                if (!string.IsNullOrEmpty(itemTmpl.UpLimit))
                {
                    string[] limits;
                    CTableHelper.SplitString(itemTmpl.UpLimit, ';', out limits);
                    for (int i = limits.Length - 1; i >= 0; --i)
                    {
                        int[] data;
                        CTableHelper.SplitString(limits[i], '-', out data);
                        // Pairs that do not split into exactly two numbers are ignored.
                        if(data.Length == 2)
                        {
                            // The threshold is cast to byte before being compared with the player
                            // level.
                            if ((byte)data[0] <= player.Attribute.Level)
                            {
                                return data[1];
                            }
                        }
                    }
                }
                break;
            case CItemEnum.EItemType.EIT_PLANT_SEED:
                // Seeds and plants take their cap from the current level's row; if that row is
                // missing, the method falls through and returns 0.
                CPlayerlevelTmpl botanyTmpl = CPlayerlevelTable.Instance.GetTmpl(player.Attribute.Level);
                if (botanyTmpl != null)
                {
                    return botanyTmpl.BotanyNum;
                }
                break;
            case CItemEnum.EItemType.EIT_PLANT:
                CPlayerlevelTmpl plantTmpl = CPlayerlevelTable.Instance.GetTmpl(player.Attribute.Level);
                if (plantTmpl != null)
                {
                    return plantTmpl.CropNum;
                }
                break;
            default:
                break;
        }


        // Reached for any other item type, or when no UpLimit pair is at or below the player
        // level.
        return 0;
    }

    /// <summary>
    /// 获得道具的解锁等级
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public byte GetItemUnlockLevel(ushort itemID)
    {
        // A missing template gives byte.MaxValue, a level that no byte player level can exceed.
        CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(itemID);
        if (itemTmpl == null)
        {
            CDebugOut.LogError(string.Format("<CItemLimitChecker.GetUnlockLevel> itemTmpl<{0}> == null", itemID));
            return byte.MaxValue;
        }

        return itemTmpl.Lv;
    }

    private bool _tryToCheckItem(ushort itemID)
    {
        // Returns false only when there is no main player; the result does not reflect whether the
        // scan found the item.
        CPlayer player = CPlayerManager.Instance.MainPlayer;
        if (player == null)
        {
            CDebugOut.LogError("<CItemLimitChecker._isItemChecked> MainPlayer == null");
            return false;
        }

        byte checkedLevel = 0;
        m_itemCurrentLevel.TryGetValue(itemID, out checkedLevel);
        // Scans only when the player has risen above the stored level; the same or a lower level
        // reuses the cache.
        if (player.Attribute.Level > checkedLevel)
        {
            _checkedAndCache(player.Attribute.Level, itemID);
            // The stored level is replaced even if _checkedAndCache failed, so a missing template
            // is not retried until the next level-up.
            m_itemCurrentLevel.Remove(itemID);
            m_itemCurrentLevel.Add(itemID, player.Attribute.Level);
        }

        return true;
    }

    private bool _checkedAndCache(byte targetLevel, ushort itemID)
    {
        CItemTmpl itemTmpl = CItemTable.Instance.GetTmpl(itemID);
        if (itemTmpl == null)
        {
            CDebugOut.LogError("<CItemLimitChecker._checkedAndCache>");
            return false;
        }

        int limitNum = 0;
        bool isUnlockItem = false;
        // Every level up to targetLevel is inspected, so an unlock granted at any earlier level
        // still counts.
        for (byte level = 1; level <= targetLevel; ++level)
        {
            CPlayerlevelTmpl lvTmpl = CPlayerlevelTable.Instance.GetTmpl(level);
            if (lvTmpl == null)
            {
                // A missing level row is logged and skipped rather than ending the scan.
                CDebugOut.LogError(string.Format("<CItemLimitChecker._checkedAndCache> lvTmpl<{0}> == null", level));
                continue;
            }

            switch ((CItemEnum.EItemType)itemTmpl.Type)
            {
                case CItemEnum.EItemType.EIT_CREATURE:
                    int levelLimit;
                    // Each level that lists the creature overwrites limitNum, so the highest such
                    // level sets the final limit.
                    if (_isLimitedItemUnlocked(itemTmpl.Index, lvTmpl.Creature, out levelLimit))
                    {
                        isUnlockItem = true;
                        limitNum = levelLimit;
                    }
                    break;
                case CItemEnum.EItemType.EIT_PLANT_SEED:
                case CItemEnum.EItemType.EIT_PLANT:
                    // The |= keeps the flag set once any level lists the plant; plants carry no
                    // limit, so limitNum stays 0.
                    isUnlockItem |= _isUnlimitedItemUnlocked(itemTmpl.Index, lvTmpl.Botany);
                    break;
                case CItemEnum.EItemType.EIT_MATERIAL:
                case CItemEnum.EItemType.EIT_PUBLIC:
                case CItemEnum.EItemType.EIT_CANT_SEC:
                default:
                    break;
            }
        }

        // When no level lists the item, nothing is stored and any existing entry is left as it
        // was.
        if (isUnlockItem)
        {
            SUnlockData unlockData;
            if (!m_itemUnlockData.TryGetValue(itemID, out unlockData))
            {
                unlockData = new SUnlockData();
                // Records the player level at the time of the scan, not the first level that lists
                // the item.
                unlockData.unlockLevel = targetLevel;
                unlockData.unlockLimit = limitNum;
                m_itemUnlockData.Add(itemID, unlockData);
            }
            else
            {
                unlockData.unlockLimit = limitNum;
                // Writes the modified struct copy back into the dictionary.
                m_itemUnlockData[itemID] = unlockData;
            }
        }

        return true;
    }

    private bool _isUnlimitedItemUnlocked(ushort itemID, string unlockStr)
    {
        ushort[] data;
        // unlockStr is a ';'-separated list of item indices, for example "101;205". The method
        // returns true if any of them equals itemID.
        CTableHelper.SplitString(unlockStr, ';', out data);

        if(data.Length > 0)
        {
            foreach (int value in data)
            {
                if ((ushort)value != itemID)
                {
                    continue;
                }

                return true;
            }
        }

        return false;
    }

    private bool _isLimitedItemUnlocked(ushort itemID, string unlockStr, out int limitNum)
    {
        limitNum = 0;

        string[] limitValues;
        // Entries have the form "itemIndex-limit". Example: "101-3;205-6" checked for item 205
        // yields limitNum 6 and returns true.
        CTableHelper.SplitString(unlockStr, ';', out limitValues);

        if (limitValues.Length > 0)
        {
            foreach (string lv in limitValues)
            {
                int[] data;
                CTableHelper.SplitString(lv, '-', out data);
                if (data.Length != 2)
                {
                    continue;
                }
                
                // The index is cast to ushort before being compared with itemID.
                if ((ushort)data[0] != itemID)
                {
                    continue;
                }

                // Because limitNum starts at 0, a negative configured limit becomes 0. Only the
                // first matching entry is used, because the method returns right after.
                limitNum = Mathf.Max(limitNum, data[1]);

                return true;
            }
        }      

        return false;
    }
}

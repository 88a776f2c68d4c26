/*
 * Defines creature categories and a list of unlockable game systems, and a singleton that builds
 * players from server entity info, applies experience gains and answers whether a system is
 * unlocked. Experience goes through AddPlayerExp into the recursive AddExpStepByStep, which
 * carries overflow past each level's threshold from the level table and stops at the maximum
 * level. One level-up event is raised per call that gains levels. Unlock levels come from the same
 * level table and are cached in m_unlockedLevel, so the table is scanned once per system.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using PTBuf;
using GameLogic;
using UserEvent;

public class CEntityEnum
{
	public enum ECreatureCate : byte
	{
		E_UNKNOWN =       0,
		E_PLANT =         1,		// 植物
        E_CROP =          2,		// 作物
		E_ANIMAL =        3,		// 动物
        E_PET =           4,		// 宠物
        E_LS_STONE =      5,		// 灵石
		E_LS_TREE =       6,		// 神树
        E_DECORATE =	  7,
	}
	public enum ESystemUnlock
	{
		E_ORDERTASK = 0,
		E_FRIEND = 1,
		E_ACHIEVE = 2,
		E_TRADE = 3,
		E_PRODUCE = 4,
		E_DISCOVER = 5,
	}
}

public class CEntitySystem : CSingleton<CEntitySystem>
{
	/// <summary>
	/// Level at which each system unlocks, filled on demand by IsFunctionUnlocked; a system only
	/// gets an entry once a level has been found for it.
	/// </summary>
	System.Collections.Generic.Dictionary<CEntityEnum.ESystemUnlock, byte>
		m_unlockedLevel = new System.Collections.Generic.Dictionary<CEntityEnum.ESystemUnlock,byte>();
	
	/// <summary>
	/// Copies the server entity info into a new player, narrowing each value to its attribute type
	/// (for example Lv to byte). It then registers the player and makes it the current player
	/// whether or not isMainPlayer is set, and loads the guide from the saved progress.
	/// </summary>
	public void CreateEntity(bool isMainPlayer, CEntityInfo entityInfo)
	{
		CPlayer player = null;

		player = new CPlayer();
		player.InstID = entityInfo.EntityID;
		player.PlayerName = entityInfo.EntityName;
		player.Attribute.Level = (byte)entityInfo.Lv;
		player.Attribute.VipLevel = (byte)entityInfo.VIPLv;
		player.Attribute.Exp = (int)entityInfo.Exp;
		player.Attribute.Coin = (int)entityInfo.Coin;
		player.Attribute.Diamond = (int)entityInfo.Diamond;
		player.Attribute.Energy = (ushort)entityInfo.Energy;
		player.Attribute.Stamina = (ushort)entityInfo.Stamina;
		player.Attribute.BoothNum = (byte)entityInfo.BoothNum;
		player.Attribute.GuideProgress = entityInfo.GuideProcess;
		Debug.LogWarning("1. Level:" + player.Attribute.Level + ", Exp:" + player.Attribute.Exp);
		

		CSingleton<CPlayerManager>.Instance.AddPlayer(player, isMainPlayer);
		CSingleton<CPlayerManager>.Instance.CurrentPlayer = player;
		CSingleton<CGuideSystem>.Instance.LoadGuideList(player.Attribute.GuideProgress);	// init guide
	}

	public void RemoveEntity(ulong playerID)
	{
		CSingleton<CPlayerManager>.Instance.DelPlayer(playerID);
	}

	public void AddPlayerExp(CPlayer player, int exp)
	{
		if (null == player)
		{
			return;
		}
		byte limitLevel = CPlayerManager.S_GetMaxLevel();
		byte oldLevel = player.Attribute.Level;
		byte newLevel = oldLevel;
		// newLevel is passed by ref so the recursion can raise it; the return value is the
		// leftover exp inside the final level.
		player.Attribute.Exp = AddExpStepByStep(ref newLevel, player.Attribute.Exp, exp, limitLevel);
		player.Attribute.Level = newLevel;

		//发升级事件
		if(newLevel > oldLevel)
		{
			CEntityLevelUp levelUpEvent = new CEntityLevelUp();	
			levelUpEvent.m_player = player;
			CSingleton<CSessionEventManager>.Instance.SendEvent(levelUpEvent);
		}
	}

	/// <summary>
	/// Recursively spends addExp against each level's template Exp threshold, raising curLevel by
	/// ref. Example: level 3 needs 100, curExp 80, addExp 50 gives a total of 130, so the level
	/// becomes 4 and the call recurses with 0 and 30; if level 4 needs 200, it returns 30. A
	/// missing template or a zero threshold returns 0 and leaves the level unchanged.
	/// </summary>
	public static int AddExpStepByStep(ref byte curLevel, int curExp, int addExp, byte LimitLevel)
	{
		CPlayerlevelTmpl tmpl = CPlayerlevelTable.Instance.GetTmpl(curLevel);
		if (null == tmpl)
		{
			CDebugOut.LogError("<Entity System> AddExpStepByStep missing level attr: " + curLevel);
			return 0;
		}

		if (0 == tmpl.Exp)
		{
			return 0;
		}

		// At the cap with a full bar, any extra exp is discarded and the bar stays full.
		if (curLevel == LimitLevel
			&& tmpl.Exp == curExp)
		{
			return curExp;
		}

		int totalExp = curExp + addExp;
		if (tmpl.Exp > totalExp)
		{
			return totalExp;
		}

		++curLevel;
		// Crossing the cap clamps to LimitLevel and returns a full bar. With limit 3, a level 3
		// threshold of 100 and a total of 130, the result is level 3 and 100; the next call then
		// hits the full-bar check above.
		if (curLevel > LimitLevel)
		{
			curLevel = LimitLevel;
			return tmpl.Exp;
		}
		return AddExpStepByStep(ref curLevel, 0, totalExp - tmpl.Exp, LimitLevel);
	}

	/// <summary>
	/// Compares the cached unlock level against the main player's current level. It returns false
	/// when there is no main player.
	/// </summary>
	public bool IsFunctionUnlocked(CEntityEnum.ESystemUnlock sys)
	{
		if (null == CPlayerManager.Instance.MainPlayer)
		{
			return false;
		}

		// 检查缓冲
		if(m_unlockedLevel.ContainsKey(sys))
		{
			return m_unlockedLevel[sys] <= CPlayerManager.Instance.MainPlayer.Attribute.Level;
		}

		byte maxLevel = (byte)CGameConfig.Instance.GetValueInt("player_level_max");
		// Only E_ORDERTASK has a lookup: it takes the first level from 1 to player_level_max − 1
		// whose template has Order above 0. Other systems, or finding no such level, return false
		// without caching, so the scan repeats on every call.
		switch(sys)
		{
		case CEntityEnum.ESystemUnlock.E_ORDERTASK:
			for (byte i=1; i<maxLevel; ++i)
			{
				CPlayerlevelTmpl tmpl = CPlayerlevelTable.Instance.GetTmpl(i);
				if(null != tmpl && tmpl.Order > 0)
				{
					m_unlockedLevel.Add(sys, i);
					return i <= CPlayerManager.Instance.MainPlayer.Attribute.Level;
				}
			}
			break;
		}
		return false;
	}
}

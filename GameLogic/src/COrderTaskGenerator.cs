/*
 * Builds a random order task for the main player from tables keyed by the player's level, and
 * stores it in the task bag under tmplID. If a task already has that ID, it and its template are
 * reused. The level's row gives '-'-separated weight and value lists; one weighted draw out of
 * 10000 picks how many sub-tasks to use. Those sub-tasks are drawn without repeats from the
 * level's pool, filtered by the row's maximum quality. Each sub-task adds a condition entry and
 * scaled exp and coin, and a special award may be attached by chance. Pools are built from
 * COrdertaskpoolTable on first use, so the lobby tables must already be loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;

public class COrderTaskGenerator : CSingleton<COrderTaskGenerator>
{
	/// <summary>
	/// Caches one pool per player level. Entries are never removed, so later changes to the table
	/// do not reach an already cached level.
	/// </summary>
	private CDictionary<byte, CList<COrdertaskpoolTmpl>> m_dicOrderTaskPool = new CDictionary<byte, CList<COrdertaskpoolTmpl>>();
	public CTask GenerateOrderTask(ushort tmplID)
	{
		var mainPlayer = CPlayerManager.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			CDebugOut.LogError(string.Format("主角还没有创建"));
			return null;
		}

		// 获取等级到任务数据
		byte level = mainPlayer.Attribute.Level;
		COrdertaskTmpl ordertaskTmpl = COrdertaskTable.Instance.GetTmpl(level);
		if (ordertaskTmpl == null)
		{
			CDebugOut.LogError(string.Format("获取不到等级{0}的任务数据", level));
			return null;
		}
		// A new task is added to the bag only after the checks below pass, so an early error
		// return leaves nothing under tmplID.
		var newTask = mainPlayer.TaskBag.Tasks.GetObject(tmplID);
		CTaskTmpl newTaskTmpl;
		if (newTask == null)
		{
			newTaskTmpl = new CTaskTmpl();
			newTaskTmpl.Index = tmplID;
			newTask = new CTask();
		}
		else
		{
			newTaskTmpl = newTask.Template;
		}

		// 任务数据权重、值
		int[] weightRange, valueRange;
		CTableHelper.SplitString(ordertaskTmpl.WeightRange, '-', out weightRange);
		CTableHelper.SplitString(ordertaskTmpl.ValueRange, '-', out valueRange);
		if (weightRange.Length != valueRange.Length)
		{
			CDebugOut.LogError(string.Format("玩家等级{0}对应的任务权重数据数量和子任务数量不等【{2}】【{3}】", level, tmplID, weightRange.Length, valueRange.Length));
			return null;
		}
		int orderTaskValue = 0;
		// Range with int arguments excludes the maximum, so this draws 0 to 9999.
		int randomWeight = UnityEngine.Random.Range(0, 10000);
		// 算出一权重
		int rWeight = 0;
		int startWeight = 0;
		// Cumulative weights pick the index. For weights "3000-5000-2000" and a draw of 4200, the
		// running sum is 3000, then 8000 > 4200, so index 1 is chosen. With values "1-2-3" that
		// gives 2 sub-tasks.
		for (rWeight = 0; rWeight < weightRange.Length; rWeight++)
		{
			startWeight += weightRange[rWeight];
			if (randomWeight < startWeight)
			{
				break;
			}
		}
		// Reached when the weights add up to less than 10000 and the draw falls above their sum.
		if (rWeight >= weightRange.Length)
		{
			CDebugOut.LogError(string.Format("玩家等级{0}随机的任务权重index({1})大于权重列表数量", level, rWeight));
			return null;
		}
		// 拿这权重对应的值、也是子任务数量。
		orderTaskValue = valueRange[rWeight];

		CList<COrdertaskpoolTmpl> itemList = _getTaskPoolByLevel(level);
		// 防止指定子任务数量比池子小
		if (orderTaskValue > itemList.Objects.Count)
		{
			orderTaskValue = itemList.Objects.Count;
		}
		// 品质满足最高限制的子任务
		ushort maxQual = ordertaskTmpl.Qual;
		CList<COrdertaskpoolTmpl> maxQualFitItemList = new CList<COrdertaskpoolTmpl>();
		for (int i = 0; i < itemList.Objects.Count; i++)
		{
			if(itemList.Objects[i].Qual > maxQual)
			{
				continue;
			}
			maxQualFitItemList.AddObject(itemList.Objects[i]);
		}
		// 随机N个子任务
		CList<COrdertaskpoolTmpl> randomItemList = new CList<COrdertaskpoolTmpl>();
		for (int i = 0; i < orderTaskValue; i++)
		{
			if (maxQualFitItemList.Objects.Count == 0)
			{
				break;
			}
			int randomIndex = UnityEngine.Random.Range(0, maxQualFitItemList.Objects.Count);
			randomItemList.AddObject(maxQualFitItemList.Objects[randomIndex]);
			// Removing the picked entry keeps the same sub-task from being chosen twice.
			maxQualFitItemList.DelObject(maxQualFitItemList.Objects[randomIndex]);
		}

		// 将N个子任务拼装为任务（时间长度、条件。。。）
		newTaskTmpl.Condition = string.Empty;
		newTaskTmpl.Exp = 0;
		newTaskTmpl.Coin = 0;
		// 任务条件
		newTaskTmpl.Awards = string.Empty;
		for (int i = 0; i < randomItemList.Objects.Count; i++)
		{
			var item = randomItemList.Objects[i];
			// Integer division sets the count range, and Range excludes its maximum. With maxQual
			// 10 and Qual 3, the limit is 3, so itemCount is 1 or 2.
			int maxMultipleCount = item.Qual == 0 ? 0 : maxQual / item.Qual;
			int itemCount = UnityEngine.Random.Range(1, maxMultipleCount);
			// Each entry reads "1-itemIndex-count", joined by ';', for example
			// "1-3001-2;1-8002-1".
			newTaskTmpl.Condition += string.Format("{0}-{1}-{2}", 1, item.Index, itemCount);
			newTaskTmpl.Exp += itemCount * item.Exp;
			newTaskTmpl.Coin += itemCount * item.Coin;

			if (i != randomItemList.Objects.Count - 1)
			{
				newTaskTmpl.Condition += ";";
			}
		}
		// 概率得到赠品
		if (!string.IsNullOrEmpty(ordertaskTmpl.SpecialAward))
		{
			int probability = UnityEngine.Random.Range(0, 10000);
			// Probability is out of 10000, so 2500 gives a 25% chance of an Awards string of "2-"
			// plus SpecialAward.
			if (probability < ordertaskTmpl.Probability)
			{
				newTaskTmpl.Awards = string.Format("{0}-{1}", 2.ToString(), ordertaskTmpl.SpecialAward);
			}
		}

		// Called only after the template is fully built, and the name index is assigned after
		// that.
		if (mainPlayer.TaskBag.Tasks.GetObject(tmplID) == null)
		{
			mainPlayer.TaskBag.Tasks.AddObject(tmplID, newTask);
		}
		newTask.Initialize(newTaskTmpl);
		newTask.Attribute.TaskNameIndex = _generatorTaskName();

		return newTask;
	}

	/// <summary>
	/// Picks at random a name index from 1 to 10 that no task in the bag uses, and returns 0 when
	/// all ten are taken. The current task is already in the bag, so a reused task's previous index
	/// counts as taken.
	/// </summary>
	private byte _generatorTaskName()
	{
		List<byte> noUseNames = new List<byte>();
		for (byte i = 0; i < 10; i++)
		{
			bool exist = false;
			foreach (var task in CPlayerManager.Instance.MainPlayer.TaskBag.Tasks.Objects)
			{
				if (task.Value.Attribute.TaskNameIndex == i+1)
				{
					exist = true;
					break;
				}
			}
			if (!exist)
			{
				noUseNames.Add((byte)(i+1));
			}
		}
		if (noUseNames.Count > 0)
		{
			int randomIndex = UnityEngine.Random.Range(0, noUseNames.Count);
			return noUseNames[randomIndex];
		}
		return 0;
	}

	private CList<COrdertaskpoolTmpl> _getTaskPoolByLevel(byte playerLv)
	{
		CList<COrdertaskpoolTmpl> pool =  m_dicOrderTaskPool.GetObject(playerLv);
		if(pool == null)
		{
			pool = new CList<COrdertaskpoolTmpl>();
			foreach(var taskpool in COrdertaskpoolTable.Instance.Tmpls)
			{
				// Each pool holds every entry at or below the player's level, so higher levels get
				// larger pools.
				if(taskpool.Value.Lv <= playerLv)
				{
					pool.AddObject(taskpool.Value);
				}
			}
			m_dicOrderTaskPool.AddObject(playerLv, pool);
		}

		return pool;
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;
using static Tests.Lobby.LobbySession;

namespace Tests.Lobby
{
	// Order tasks: the panel lists the active tasks with their conditions; collected items move the
	// progress; a claim takes the items and pays coin and exp; a delete starts the cooldown.
	[Collection("Engine")]
	public class TaskTests
	{
		static MbMUITask01Item Row(ushort taskID)
		{
			return GameObject.Find("UIRoot/MUI_Task01(Clone)").GetComponentsInChildren<MbMUITask01Item>().First(r => r.TaskID == taskID);
		}

		static List<CItemCollectScript> Conditions(CTask task)
		{
			return task.SubTaskes.Objects.Select(s => (CItemCollectScript)s.TaskScript).ToList();
		}

		[Fact]
		public void PanelListsTasksCollectingMovesProgressClaimPaysDeleteCoolsDown()
		{
			try
			{
				Start(1, 2, 3);
				Run("click UIRoot/MUI_LobbyMain/ButtonTask", "wait 0.5");
				List<CTask> tasks = Player.TaskBag.QueryTaskListByType(CTaskEnum.ETaskType.ETT_ORDERTASK).Objects
					.Select(id => Player.TaskBag.Tasks.GetObject(id)).Where(t => !t.IsCoolDown()).ToList();
				Assert.True(tasks.Count >= 2);
				CTask task = tasks[0];
				MbMUITask01Item row = Row(task.TmplID);
				Assert.Equal(task.Template.Coin.ToString(), row.m_LblCoinReward.text);
				List<CItemCollectScript> conds = Conditions(task);
				Assert.Equal(conds.Count, row.m_muiTaskCondition.Count(c => c != null && c.gameObject.activeInHierarchy));
				Assert.Equal("[ffffff]" + CItemSystem.S_GetItemName(conds[0].TargetItemID) + "[-]", row.m_muiTaskCondition[0].m_LblItem.text);

				// collect what the task asks, open the panel again: the conditions are met, claim shows
				foreach (CItemCollectScript c in conds)
					CItemSystem.Instance.AddItem(c.TargetItemID, Math.Max(0, c.TargetValue() - Items(c.TargetItemID)));
				Run("click MUI_Task01/SpriteClose", "click UIRoot/MUI_LobbyMain/ButtonTask", "wait 0.5");
				row = Row(task.TmplID);
				Assert.Equal(string.Format("[00ff00]{0}/{1}[-]", Items(conds[0].TargetItemID), conds[0].TargetValue()), row.m_muiTaskCondition[0].m_LblItemNum.text);
				Assert.True(row.m_ObjTaskComplete.activeInHierarchy);

				int coin = Player.Attribute.Coin, exp = Player.Attribute.Exp, level = Player.Attribute.Level;
				int payCoin = task.Template.Coin, payExp = task.Template.Exp, before = Items(conds[0].TargetItemID);
				Click(row.m_ObjTaskComplete);
				Assert.Equal(coin + payCoin, Player.Attribute.Coin);
				Assert.Equal(before - conds[0].TargetValue(), Items(conds[0].TargetItemID));
				Assert.True(Player.Attribute.Level > level || Player.Attribute.Exp == exp + payExp);

				// delete another: it cools down for the order table's time and shows the countdown
				CTask other = tasks[1];
				Click(Row(other.TmplID).m_ObjTaskDelete);
				Assert.True(other.IsCoolDown());
				Assert.Empty(other.SubTaskes.Objects);
				Assert.Equal(COrdertaskTable.Instance.GetTmpl(Player.Attribute.Level).Time + "s", Row(other.TmplID).m_LblCooldownTime.text);
				other.Attribute.CoolDownTime = DateTime.Now;      // the cooldown over, the slot gets a new task
				Run("wait 1.5");
				Assert.NotEmpty(other.SubTaskes.Objects);
				Assert.Equal(other.Template.Coin.ToString(), Row(other.TmplID).m_LblCoinReward.text);
			}
			finally { End(); }
		}

		// A generated task's conditions come from the level's pool within the row's quality, and its
		// rewards are the sums of the pool's exp and coin times the counts.
		[Fact]
		public void GeneratedTaskConditionsAndRewardsFollowThePool()
		{
			try
			{
				Start(1, 2, 3);
				COrdertaskTmpl row = COrdertaskTable.Instance.GetTmpl(Player.Attribute.Level);
				for (int i = 0; i < 20; i++)
				{
					CTask task = COrderTaskGenerator.Instance.GenerateOrderTask(200);
					int exp = 0, coin = 0;
					foreach (string cond in task.Template.Condition.Split(';'))
					{
						int[] v = cond.Split('-').Select(int.Parse).ToArray();
						COrdertaskpoolTmpl pool = COrdertaskpoolTable.Instance.GetTmpl((ushort)v[1]);
						Assert.Equal(1, v[0]);
						Assert.True(pool.Lv <= Player.Attribute.Level && pool.Qual <= row.Qual && v[2] >= 1);
						exp += v[2] * pool.Exp;
						coin += v[2] * pool.Coin;
					}
					Assert.Equal(exp, task.Template.Exp);
					Assert.Equal(coin, task.Template.Coin);

					CTaskSystem.Instance.OnOrderTaskCreated(task);
					Assert.Equal(task.Template.Condition.Split(';').Length, task.SubTaskes.Objects.Count);
				}
				Player.TaskBag.Tasks.DelObject(200);
				Player.TaskBag.QueryTaskListByType(CTaskEnum.ETaskType.ETT_ORDERTASK).DelObject(200);
			}
			finally { End(); }
		}

		// A claim before the items are there pays nothing; a second delete in the cooldown is refused.
		[Fact]
		public void ClaimNeedsTheItemsAndDeleteWaitsForTheCooldown()
		{
			try
			{
				Start(1, 2, 3);
				CTask task = new CTask();
				task.Initialize(new CTaskTmpl { Index = 201, Condition = "1-5006-999", Coin = 40, Exp = 5, Modular = 0 });
				Player.TaskBag.Tasks.AddObject(201, task);
				CTaskSystem.Instance.OnOrderTaskCreated(task);
				int coin = Player.Attribute.Coin;
				Assert.False(task.IsComplete());
				Assert.False(CTaskSystem.Instance.OnClaimReward(201));
				Assert.Equal(coin, Player.Attribute.Coin);

				Assert.True(CTaskSystem.Instance.OnOrderTaskDelete(201));
				Assert.True(task.IsCoolDown());
				Assert.False(CTaskSystem.Instance.OnOrderTaskDelete(201));
				Player.TaskBag.Tasks.DelObject(201);
				Player.TaskBag.QueryTaskListByType(CTaskEnum.ETaskType.ETT_ORDERTASK).DelObject(201);
			}
			finally { End(); }
		}
	}
}

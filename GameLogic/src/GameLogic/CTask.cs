/*
 * CTask ties a task template and attribute to sub-tasks whose scripts do the work. Events go to
 * every script, execution goes to one chosen sub-task, and completion needs every script to report
 * done. Delete sets a cooldown in the attribute and clears the sub-tasks, and OnComplete also
 * clears them.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
	public class CTask : CEntity<CTaskTmpl, CTaskAttr>
	{
		CList<CSubTask> m_subTaskes = new CList<CSubTask>();
		public CList<CSubTask> SubTaskes { get { return m_subTaskes; } }

		public void Initialize(UInt16 tmplID)
		{
			var tmpl = CTaskTable.Instance.GetTmpl(tmplID);
			if (tmpl == null)
			{
			    return;
			}
			
			Initialize(tmpl);
		}

		public void Initialize(CTaskTmpl tmpl)
		{
			if (tmpl == null)
			{
			    return;
			}

			// 初始化数据模板
			Template = tmpl;
			TmplID = tmpl.Index;

			// 初始化任务属性
			Attribute = new CTaskAttr();
			Attribute.Initialize(tmpl);

			// 刷新状态数据
			m_subTaskes.Objects.Clear();
		}

		/// <summary>
		/// 初始化脚本实体
		/// </summary>
		public bool InitScript()
		{
			return false;
		}

		/// <summary>
		/// 完成任务脚本
		/// </summary>
		public bool IsComplete()
		{
			// An empty list counts as not complete, so a task cleared by Delete or OnComplete
			// never reports done.
			if (m_subTaskes.Objects.Count == 0)
			{
				return false;
			}

			bool bComplete = true;

			foreach (var subTask in m_subTaskes.Objects)
			{
				if (!subTask.TaskScript.Completed())
				{
					bComplete = false;
					break;
				}
			}

			return bComplete;
		}

		public bool IsCoolDown()
		{
			// True while the current local time is earlier than CoolDownTime, that is, while
			// CompareTo returns a negative value.
			return DateTime.Now.CompareTo(Attribute.CoolDownTime) < 0;
		}

		public bool OnEvent(CTaskEnum.ETaskEvent taskEvent, int[] parameters)
		{
			m_subTaskes.Traversal(subTask =>
			{
				subTask.TaskScript.OnEvent(taskEvent, parameters);
			});

			return true;
		}

		public bool GoExcute(int subTaskIndex)
		{
			if (subTaskIndex >= 0 && subTaskIndex < m_subTaskes.Objects.Count)
			{
				return m_subTaskes.Objects[subTaskIndex].TaskScript.Excute();
			}

			// An out-of-range index such as -1 runs the first sub-task whose script is not
			// complete; with three sub-tasks where the first is done, index 5 runs the second.
			foreach (var subTask in m_subTaskes.Objects)
			{
				if (!subTask.TaskScript.Completed())
				{
					return subTask.TaskScript.Excute();
				}
			}

			return false;
		}

		public bool Delete(int cooldown)
		{
			if (IsCoolDown())
			{
				return false;
			}

			// For example, Delete(60) keeps IsCoolDown true for 60 seconds, and another Delete in
			// that window returns false and keeps the sub-tasks.
			Attribute.CoolDownTime = DateTime.Now.AddSeconds(cooldown);
			m_subTaskes.Objects.Clear();

			return true;
		}

		public bool OnComplete()
		{
			m_subTaskes.Objects.Clear();

			return true;
		}
	}

}

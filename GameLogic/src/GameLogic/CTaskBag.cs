/*
 * Holds tasks keyed by UInt16 and a list of task IDs for each task type. QueryTaskListByType
 * creates and registers an empty list on the first request for a type, so it never returns null.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
	public class CTaskBag
	{
		public static int ORDER_TASK_LIMIT = 20;

		CDictionary< UInt16, CTask > m_dicTasks = new CDictionary<UInt16, CTask>();
		public CDictionary<UInt16, CTask> Tasks { get { return m_dicTasks;  } }

		CDictionary<CTaskEnum.ETaskType, CList<UInt16>> m_dicTaskTypes = new CDictionary<CTaskEnum.ETaskType, CList<UInt16>>();

		public CList<UInt16> QueryTaskListByType(CTaskEnum.ETaskType type)
		{
			CList<UInt16> listTask = m_dicTaskTypes.GetObject(type);
			if (listTask == null)
			{
				listTask = new CList<ushort>();
				m_dicTaskTypes.AddObject(type, listTask);
			}

			return listTask;
		}
	}

}

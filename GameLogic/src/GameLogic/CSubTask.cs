/*
 * Pairs a task script made by CTaskScriptManager with a progress value. For an unregistered name,
 * InitScript returns false, leaves TaskScript null and leaves CurProgress unchanged.
 */
using System;
using TalriTia.Utility;

namespace GameLogic
{
	public class CSubTask
	{
		public CTaskScript TaskScript { get; private set; }
		public int CurProgress { get; private set; }

		// 初始化子任务脚本
		public bool InitScript( String scriptName, int curProgress )
		{
			TaskScript = CTaskScriptManager.Instance.CreateTaskScript(scriptName);
			if (TaskScript == null)
			{
				return false;
			}

			// 设置当前进度
			CurProgress = curProgress;

			return true; 
		}
		
	}
}

/*
 * Base task script whose virtual hooks all return neutral defaults until a subclass overrides
 * them. An internal interface declares methods for getting or creating a script instance.
 */
namespace GameLogic
{
	internal interface IScriptDefine
	{
		CTaskScript Script();
		CTaskScript Create();
	}

	public class CTaskScript
	{
		public virtual CTaskEnum.ETaskEvent GetTaskEvent()
		{
			return CTaskEnum.ETaskEvent.ETE_DEFAULT;
		}

		public virtual void BindParameter(int[] parameters)
		{
		}

		public virtual void OnEvent(CTaskEnum.ETaskEvent taskEvent, int[] parameters)
		{
		}

		public virtual int CurProgress()
		{
			return 0;
		}

		public virtual int TargetValue()
		{
			return 0;
		}

		/// <summary>
		/// By default progress and target are both zero, yet the task still reports not completed.
		/// </summary>
		public virtual bool Completed()
		{
			return false;
		}

		public virtual bool Excute()
		{
			return false;
		}

		public virtual bool Conclude()
		{
			return false;
		}
	}
}

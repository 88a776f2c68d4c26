// Stand-in for the ResMgrNative resource updater: download counters (tasks queued, tasks done).
public class CResTaskState
{
	public int taskCount;
	public int downloadCount;
	public int errorCount;

	public void Clear()
	{
		taskCount = 0;
		downloadCount = 0;
		errorCount = 0;
	}
}

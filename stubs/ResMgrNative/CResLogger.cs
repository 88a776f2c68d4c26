// Stand-in for the ResMgrNative resource updater: its logger; messages at or under DebugLevel go to Debug.Log.
using UnityEngine;

public class CResLogger
{
	public int DebugLevel = 1;

	public void Log(int level, string msg)
	{
		if (level <= DebugLevel) Debug.Log("<ResMgrNative> " + msg);
	}

	public void LogError(string msg)
	{
		Debug.LogError("<ResMgrNative> " + msg);
	}
}

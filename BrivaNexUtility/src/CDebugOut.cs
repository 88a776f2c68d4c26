/*
 * Log output of the BrivaNex side: each call hands its message on to UnityEngine.Debug.
 */
using UnityEngine;

namespace BrivaNex.Utility
{
	public static class CDebugOut
	{
		public static void Log(object message)
		{
			Debug.Log(message);
		}

		public static void LogWarning(object message)
		{
			Debug.LogWarning(message);
		}

		public static void LogError(object message)
		{
			Debug.LogError(message);
		}
	}
}

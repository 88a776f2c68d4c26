// Stand-in for the Unity engine's Debug: log lines go to the console (stdout) and to Application.logMessageReceived;
// the Draw* calls draw nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { _write(LogType.Log, message); }
		public static void LogWarning(object message) { _write(LogType.Warning, message); }
		public static void LogError(object message) { _write(LogType.Error, message); }
		/// <summary>
		/// The context object is ignored here, while Unity links the console entry to that object.
		/// </summary>
		public static void LogError(object message, Object context) { _write(LogType.Error, message); }
		public static void LogException(Exception exception) { LogException(exception, null); }
		public static void LogException(Exception exception, Object context)
		{
			string text = exception.GetType().FullName + ": " + exception.Message;
			Console.WriteLine("[Exception] " + text + Environment.NewLine + exception.StackTrace);
			Application._Log(text, exception.StackTrace ?? "", LogType.Exception);
		}
		static void _write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
			Application._Log(text, "", type);
		}

		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
}

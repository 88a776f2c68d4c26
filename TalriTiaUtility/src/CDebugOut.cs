/*
 * Formats messages with a level tag and sends them to Unity's Debug log through LogError,
 * LogWarning or Log, chosen by level. A shared Default instance serves callers.
 */
using System;

namespace TalriTia.Utility
{
    /// <summary>
    /// 调试输出, 写入 UnityEngine.Debug
    /// </summary>
    public class CDebugOut
    {
        /// <summary>
        /// The order of the members matters: the test level &gt;= ERROR covers both ERROR and
        /// FATAL.
        /// </summary>
        public enum LEVEL
        {
            DEBUG,
            INFO,
            WARNING,
            ERROR,
            FATAL,
        }

        private static CDebugOut m_default = new CDebugOut();
        public static CDebugOut Default
        {
            get { return m_default; }
        }

        /// <summary>
        /// 按级别输出信息; bThrow 为 true 时输出后重新抛出异常
        /// </summary>
        public void DisplayMsg(Boolean bThrow, LEVEL level, String msg, Exception e)
        {
            // For example, WARNING with msg "x" and no exception gives "[WARNING] x".
            String text = "[" + level + "] " + msg + (e != null ? ": " + e : "");
            if (level >= LEVEL.ERROR)
            { LogError(text); }
            else if (level == LEVEL.WARNING)
            { LogWarning(text); }
            else
            { Log(text); }

            // throw e throws the same exception object again, with its stack trace now starting
            // here.
            if (bThrow && e != null)
            { throw e; }
        }

        public static void Log(String msg)
        {
            UnityEngine.Debug.Log(msg);
        }

        public static void LogWarning(String msg)
        {
            UnityEngine.Debug.LogWarning(msg);
        }

        public static void LogError(String msg)
        {
            UnityEngine.Debug.LogError(msg);
        }
    }
}

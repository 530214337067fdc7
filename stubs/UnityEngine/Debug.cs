// Stands in for UnityEngine.Debug: writes to stdout, warnings and errors prefixed with their level.
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        /// <summary>Raised for every message with its level ("Log", "Warning", "Error" or "Exception") and text.</summary>
        public static event Action<string, string> onLog;

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write("Log", string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write("Error", string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Write("Exception", exception);
        }

        static void Write(string level, object message)
        {
            string text = message is null ? "Null" : message.ToString();
            Console.WriteLine(level == "Log" ? text : "[" + level + "] " + text);
            onLog?.Invoke(level, text);
        }
    }
}

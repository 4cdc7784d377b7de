// Stand-in for Unity (not Unity): Debug, log lines to standard output.
using System;
namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_lock = new object();
        static void Write(string level, object msg)
        {
            lock (s_lock) { Console.Out.WriteLine(level + (msg == null ? "Null" : msg.ToString())); Console.Out.Flush(); }
        }
        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context is ignored here, while Unity uses it to point at that object from the
        /// console entry.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception e) { Write("Exception: ", e); }
        public static void LogException(Exception e, Object context) { Write("Exception: ", e); }
    }
}

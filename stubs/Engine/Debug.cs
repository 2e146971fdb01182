// Stand-in for the engine's UnityEngine.Debug: writes to the console and to the log callback the application registered.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
            Report(message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
            Report(message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
            Report(message, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
            Report(exception.Message, LogType.Exception, exception.StackTrace);
        }

        /// <summary>
        /// Plain logs and warnings reach the callback with an empty stack trace here, while Unity
        /// passes the stack of the calling script.
        /// </summary>
        private static void Report(object message, LogType type, string stackTrace = "")
        {
            if (Application.s_LogCallback != null)
            {
                Application.s_LogCallback(message == null ? "Null" : message.ToString(), stackTrace ?? string.Empty, type);
            }
        }
    }
}

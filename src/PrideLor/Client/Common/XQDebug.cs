/*
 * Copies log messages into one file: InitLogFile empties the file and sets the path, and
 * HandleLog, whose parameters match Unity's log callback, appends one line per message.
 */
using System;
using System.IO;
using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Writes the engine's log messages to the log file.
    /// </summary>
    public static class XQDebug
    {
        private static string s_LogFile = null;

        public static void InitLogFile(string path)
        {
            s_LogFile = path;
            File.WriteAllText(s_LogFile, string.Empty);
        }

        public static void HandleLog(string logString, string stackTrace, LogType type)
        {
            // Messages that arrive before InitLogFile are dropped.
            if (s_LogFile == null)
            {
                return;
            }
            string line = DateTime.Now.ToString("HH:mm:ss") + " [" + type + "] " + logString + Environment.NewLine;
            // Only errors and exceptions carry their stack trace; each line starts with the time
            // of day and the log type in brackets.
            if (type == LogType.Error || type == LogType.Exception)
            {
                line += stackTrace + Environment.NewLine;
            }
            File.AppendAllText(s_LogFile, line);
        }
    }
}

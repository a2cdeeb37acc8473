/*
 * Keeps an in-memory list of timestamped log entries, each tagged with the name of the calling
 * method, and opens a single log window that displays them.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System;

namespace SolnoVo.Classes
{
    public static class Log
    {
        private static LogViewer _logview;

        public class LogEntry
        {
            public string LogTime;
            public string Source;
            public string Message;
            public bool Error;
        }

        public static readonly List<LogEntry> LogList = new List<LogEntry>();

        public static void Add(string message, bool error = false)
        {
            var logTime = DateTime.Now.ToString("HH:mm:ss");

            // Method that called this function
            string source = new StackFrame(1).GetMethod().Name;

            var log = new LogEntry { LogTime = logTime, Source = source, Message = message, Error = error };

            LogList.Add(log);
        }

        public static void Show()
        {
            // A closed window is disposed, so a new one is made in that case rather than reusing
            // it.
            if(_logview == null || _logview.IsDisposed)
                _logview = new LogViewer();

            _logview.Show();
            _logview.Activate();
        }
    }
}

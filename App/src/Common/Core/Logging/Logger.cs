using System;
using System.IO;
using System.Reflection;

namespace Common.Core.Logging
{
    /// <summary>
    /// Appends timestamped lines to the program's log file in the user's local application data.
    /// </summary>
    public static class Logger
    {
        private static readonly object SyncRoot = new object();
        private static StreamWriter m_writer;

        public static string LogFilePath
        {
            get
            {
                var name = Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? typeof(Logger).Assembly).Location);
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), name + ".log");
            }
        }

        public static void Log(string message)
        {
            lock (SyncRoot)
            {
                if (m_writer == null)
                    m_writer = new StreamWriter(LogFilePath, true) { AutoFlush = true };
                m_writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
            }
        }

        /// <summary>
        /// Closes the file; the next Log opens it again.
        /// </summary>
        internal static void Close()
        {
            lock (SyncRoot)
            {
                if (m_writer != null)
                    m_writer.Dispose();
                m_writer = null;
            }
        }
    }
}

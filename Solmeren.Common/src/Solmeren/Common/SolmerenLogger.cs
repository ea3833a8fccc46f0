using System;
using System.IO;

namespace Solmeren.Common
{
    /// <summary>
    /// Writes log entries with their level into the program's log file (Utils.GetLogFilePath), or
    /// into Solmeren.log in DirectoryPath when a program sets one. Logging never throws.
    /// </summary>
    public static class SolmerenLogger
    {
        public static string DirectoryPath { get; set; }

        public static void Log(ErrorLevels level, Exception ex)
        {
            Log(level, ex == null ? string.Empty : ex.ToString());
        }

        public static void Log(ErrorLevels level, string message)
        {
            try
            {
                string logPath = null;
                if (!string.IsNullOrEmpty(DirectoryPath))
                {
                    Directory.CreateDirectory(DirectoryPath);
                    logPath = Path.Combine(DirectoryPath, "Solmeren.log");
                }
                Utils.WriteLogEntry(string.Format("[{0}] {1}", level, message), logPath);
            }
            catch
            {
            }
        }
    }
}

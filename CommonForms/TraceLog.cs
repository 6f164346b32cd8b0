using System;
using System.Diagnostics;
using System.IO;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// The console's log file, in the temporary folder.
    /// </summary>
    public static class TraceLog
    {
        private static readonly object sync = new object();
        private static string path = Path.Combine(Path.GetTempPath(), "AcquityConsoleLog.txt");

        /// <summary>
        /// Logs to the named file from now on, emptying it first unless append is true.
        /// </summary>
        public static void Initialize(string fileName, bool append)
        {
            lock (sync)
            {
                path = Path.Combine(Path.GetTempPath(), fileName);
                if (!append)
                    File.WriteAllText(path, string.Empty);
            }
        }

        public static void Write(TraceLevel level, string message, string category)
        {
            lock (sync)
                File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} [{2}] {3}{4}", DateTime.Now, level, category, message, Environment.NewLine));
        }

        public static void WriteException(Exception e)
        {
            Write(TraceLevel.Error, e.ToString(), "Exception");
        }
    }
}

using System;
using System.Configuration;
using System.IO;

namespace Common.Logging
{
    /// <summary>
    /// Appends each message as one line, with time and entry type, to ServerComponent.log in
    /// LogFolder.
    /// </summary>
    public class LogController : ILogController
    {
        /// <summary>
        /// The appSettings key "LogFolder", by default the common application data folder's
        /// "Elderix IT\ServerComponent\Logs".
        /// </summary>
        public static string LogFolder { get; set; } = ConfigurationManager.AppSettings["LogFolder"] ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elderix IT", "ServerComponent", "Logs");

        private static readonly object Lock = new object();

        public void LogMessage(string message, LogEntryType entryType = LogEntryType.Information)
        {
            lock (Lock)
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, "ServerComponent.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{entryType}] {message}{Environment.NewLine}");
            }
        }

        public void LogMessage(string message, Exception exception, LogEntryType entryType)
        {
            LogMessage(message + ": " + exception, entryType);
        }
    }
}

using System;

namespace Common.Logging
{
    public interface ILogController
    {
        void LogMessage(string message, LogEntryType entryType = LogEntryType.Information);

        void LogMessage(string message, Exception exception, LogEntryType entryType);
    }

    public enum LogEntryType
    {
        Information,
        Warning,
        Error
    }
}

/*
 * Holds one event log file's display name, path and date as plain mutable data, with no
 * validation.
 */
using System;

namespace RendaTo.Model
{
    public class AvailableEventLogs
    {
        public AvailableEventLogs(string name, string path, DateTime logDate)
        {
            Name = name;
            Path = path;
            LogDate = logDate;
        }

        public string Name { get; set; }
        public string Path { get; set; }
        public DateTime LogDate { get; set; }
    }
}

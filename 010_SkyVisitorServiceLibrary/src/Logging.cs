/*
 * Writes leveled messages to the Application event log, and to the console when not running as a
 * service. A message passes only when the configured level is nonzero and the message level is at
 * most that level, so 0 turns logging off. A static lock shared by all instances makes the source
 * check, creation and write run one call at a time.
 */
using System;
using System.Diagnostics;

namespace SkyVisitorServiceLibrary
{
    public class Logging {
        private EventLog _eventLog = new EventLog();
        private bool _runningAsService = false;
        private int LogLevel = 0;

        public Logging(int LogLevel, string EventLogSource, bool RunningAsService)
        {
            this._eventLog.Source = EventLogSource;
            this._eventLog.Log = "Application";
            this.LogLevel = LogLevel;
            this._runningAsService = RunningAsService;
        }
        public void LogMessage(int level, string message, EventLogEntryType entryType)
        {
            // With LogLevel 2, levels 1 and 2 are written and level 3 is dropped.
            if ((this.LogLevel != 0) && (level <= this.LogLevel))
            {
                if (!this._runningAsService)
                {
                    Console.WriteLine(DateTime.Now.ToString("dd MMM yyyy HH:mm:ss") + " | " + message);
                }
                lock (_MutexObj)
                {
                    ((System.ComponentModel.ISupportInitialize)(this._eventLog)).BeginInit();
                    if (!EventLog.SourceExists(this._eventLog.Source))
                    {
                        EventLog.CreateEventSource(this._eventLog.Source, this._eventLog.Log);
                    }
                    ((System.ComponentModel.ISupportInitialize)(this._eventLog)).EndInit();
                    this._eventLog.WriteEntry(message, entryType);
                }
            }
        }
        static object _MutexObj = new object();
    }
}

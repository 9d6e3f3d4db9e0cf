/*
 * Holds the settings for a central sync: cloud and SQL Server connection details, a port, cache
 * and batch sizes, a daily time window, two sync rates, a log level, and the last and next sync
 * state. The constructor gives every property except ActiveDomainDetails a starting value, so no
 * string property starts null.
 */
using System;
using System.Data.SqlClient;

namespace SkyVisitorServiceLibrary
{
    public class CentralSyncSettings {
        public FenraFen.DomainDetails ActiveDomainDetails { get; set; }
        public string CloudConnectionString { get; set; }
        public string SkyVisitorURL { get; set; }
        public string Domains { get; set; }
        public string SqlServer { get; set; }
        public string SqlLogin { get; set; }
        public string SqlPassword { get; set; }
        public string SqlDatabase { get; set; }
        public int Port { get; set; }
        public int MemoryCache { get; set; }
        public int BatchSize { get; set; }
        public System.TimeSpan StartTime { get; set; }
        public System.TimeSpan EndTime { get; set; }
        public int SyncRate { get; set; }
        public int OtherSyncRate { get; set; }
        public int LogLevel { get; set; }
        public string LastSyncResult { get; set; }
        public DateTime? LastSyncTime { get; set; }
        public DateTime? NextSyncTime { get; set; }
        public CentralSyncSettings() {
            this.CloudConnectionString = string.Empty;
            this.SkyVisitorURL = "https://www.portal.example";
            this.Domains = string.Empty;
            this.SqlServer = string.Empty;
            this.SqlLogin = string.Empty;
            this.SqlPassword = string.Empty;
            this.SqlDatabase = "SkyVisitorCentral_[Version]_[Domain]";
            this.Port = 45621;
            this.MemoryCache = 0;
            this.BatchSize = 0;
            // The window is two times of day, 07:00 to 18:00 by default, not dates.
            this.StartTime = new TimeSpan(7, 0, 0);
            this.EndTime = new TimeSpan(18, 0, 0);
            // The two rates default to 300 and 1800, so OtherSyncRate starts six times larger.
            this.SyncRate = 300;
            this.OtherSyncRate = 1800;
            this.LogLevel = 0;
            this.LastSyncResult = "None";
            // Null times mean no sync has run or been scheduled yet, matching the "None" result.
            this.LastSyncTime = null;
            this.NextSyncTime = null;
        }
    }
}

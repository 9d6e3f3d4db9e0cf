/*
 * Keeps sync statistics per sync process in static memory and writes them to the database from
 * time to time. StartSyncLog must run first. It resets the fifteen slots, stores the data context,
 * finds or creates the SyncLog row for this data file, user and machine, and reads the save period
 * in minutes. Update overwrites a slot's latest counts and counts the calls. Save turns each used
 * slot into a SyncLogData row and clears all slots. Update calls Save itself once the period has
 * passed, and a period of 0 leaves saving to callers.
 */
using Fox.ORM;
using System;
using System.Data;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Linq;

namespace TorviDex
{
    public class SyncLogging
    {
        /// <summary>
        /// The slot index equals (int)SyncProcesses, so only process values 0 to 14 are recorded.
        /// </summary>
        private static SyncDataSession[] _SyncDataSession = new SyncDataSession[15];
        /// <summary>
        /// Set when the type is initialised, so the first period is measured from then, not from
        /// StartSyncLog.
        /// </summary>
        private static DateTime _LastSave = System.DateTime.Now;
        private static int _SyncPeriod = 0;

        private static int _ProcessId;
        private static BriroTo _db;
        private static Guid _SyncLogId;

        public static DateTime LastSave { get { return _LastSave; } }

        public static void StartSyncLog(BriroTo db, int ProcessId, Guid UserId)
        {
            for (int I = 0; I < _SyncDataSession.Length; I++)
                _SyncDataSession[I] = new SyncDataSession();

            _db = db;
            _ProcessId = ProcessId;
            SqlConnection Connection = db.GetSqlConnection();

            Guid databaseId = Guid.Empty;
            string physicalName = string.Empty;
            int Size = 0;
            int LogSize = 0;

            using (SqlCommand infoCommand = new SqlCommand(@"SELECT [file_id], [file_guid], [type], [physical_name], [size] FROM [sys].[database_files]", Connection))
            {
                Connection.Open();
                using (SqlDataReader infoReader = infoCommand.ExecuteReader())
                {
                    while (infoReader.Read())
                    {
                        // In sys.database_files, type 0 is a data file and type 1 the log, and
                        // size is counted in 8-KB pages. If there are several files of one type,
                        // the last row read wins.
                        if (infoReader["type"].ToString() == "0") // DATA
                        {
                            databaseId = Guid.Parse(infoReader["file_guid"].ToString());
                            physicalName = infoReader["physical_name"].ToString();
                            Size = int.Parse(infoReader["size"].ToString());
                        }
                        else if (infoReader["type"].ToString() == "1") // LOG
                            LogSize = int.Parse(infoReader["size"].ToString());
                    }
                }
                Connection.Close();
            }

            // Matches on data file GUID, user and machine name. SingleOrDefault throws if more
            // than one row matches.
            SyncLog newLog = db.SyncLogs.Where(sl => sl.DatabaseId == databaseId && sl.UserId == UserId && sl.ComputerName == Environment.MachineName).SingleOrDefault();
            if (newLog == null)
            {
                _SyncLogId = Guid.NewGuid();
                newLog = new SyncLog
                    {
                        SyncLogId = _SyncLogId,
                        DatabaseId = databaseId,
                        DBName = Connection.Database,
                        PhysicalName = physicalName,
                        Size = Size,
                        LogSize = LogSize,
                        ComputerName = Environment.MachineName,
                        UserId = UserId,
                    };
                db.SyncLogs.AddObject(newLog);
                db.SaveChanges();
            }
            else
                _SyncLogId = newLog.SyncLogId;

            // The setting row is looked up by the enum member's name as text.
            string SyncLoggingPeriod = DatabaseSettings.SyncLoggingPeriod.ToString();
            var setting = db.DatabaseSettings.Where(ds => ds.Setting == SyncLoggingPeriod).FirstOrDefault();
            if (setting != null)
                int.TryParse(setting.Value, out _SyncPeriod);

            TryToInitializeNetworkCounters();
        }

        private static void TryToInitializeNetworkCounters()
        {
        }

        public static void Update(SyncProcesses SyncProcess, int UploadApplied, int UploadFailed, int UploadData, int DownloadApplied, int DownloadFailed, int DownloadData, string Message, bool Successful)
        {
            TryToInitializeNetworkCounters();

            if (_SyncPeriod != 0)
                if (DateTime.Now > _LastSave.AddMinutes(_SyncPeriod)) Save();

            int I = (int)SyncProcess;
            if (I < _SyncDataSession.Length && _SyncDataSession[I] != null)
            {
                // StartTime is set only on the first update since the slot was last saved, while
                // EndTime moves with every call.
                if (!_SyncDataSession[I].StartTime.HasValue)
                    _SyncDataSession[I].StartTime = DateTime.Now;

                // Counts are replaced, not added. Two calls reporting 5 and then 3 uploads leave
                // 3, with SyncOccurrence at 2.
                _SyncDataSession[I].UploadApplied = UploadApplied;
                _SyncDataSession[I].UploadFailed = UploadFailed;
                _SyncDataSession[I].UploadData = UploadData;
                _SyncDataSession[I].DownloadApplied = DownloadApplied;
                _SyncDataSession[I].DownloadFailed = DownloadFailed;
                _SyncDataSession[I].DownloadData = DownloadData;
                _SyncDataSession[I].Message = Message;
                _SyncDataSession[I].SyncOccurrence++;
                _SyncDataSession[I].EndTime = DateTime.Now;

                // Only a failure writes Successful, so one failed call marks the slot as failed;
                // nothing here sets it back to true.
                if (!Successful)
                    _SyncDataSession[I].Successful = false;
            }
        }

        public static void Save()
        {
            // Nothing is written and no slot is cleared until StartSyncLog has set the log id.
            if (_SyncLogId != Guid.Empty)
            {
                int I = 0;
                foreach (var sessionData in _SyncDataSession)
                {
                    if (sessionData != null)
                        if (sessionData.SyncOccurrence > 0)
                        {
                            SyncLogData newLog = new SyncLogData
                                {
                                    SyncLogDataId = Guid.NewGuid(),
                                    SyncLogId = _SyncLogId,
                                    StartTime = sessionData.StartTime,
                                    EndTime = sessionData.EndTime,
                                    SyncProcess = I,
                                    SyncOccurrence = sessionData.SyncOccurrence,

                                    UploadApplied = sessionData.UploadApplied,
                                    UploadFailed = sessionData.UploadFailed,
                                    UploadData = sessionData.UploadData,
                                    DownloadApplied = sessionData.DownloadApplied,
                                    DownloadFailed = sessionData.DownloadFailed,
                                    DownloadData = sessionData.DownloadData,
                                    Message = sessionData.Message.Length <= 500 ? sessionData.Message : sessionData.Message.Substring(0, 500),
                                    Successful = sessionData.Successful
                                };
                            _db.SyncLogDatas.AddObject(newLog);
                        }

                    // Every slot is cleared, including slots that had nothing to write.
                    sessionData.Clear();
                    I++;
                }

                // One SaveChanges writes all the new rows together, and _LastSave then restarts
                // the period.
                _db.SaveChanges();

                _LastSave = System.DateTime.Now;
            }
        }
    }
}

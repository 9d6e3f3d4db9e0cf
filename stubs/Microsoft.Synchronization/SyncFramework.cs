// Stand-in for Microsoft Sync Framework 2.1 (Microsoft.Synchronization, Microsoft.Synchronization.Data
// and Microsoft.Synchronization.Data.SqlServer), which no package registry serves: the members
// the product calls. It cannot provision or move data without SQL Server's change tracking: a
// sync session touches neither database and reports that nothing was moved; provisioning keeps
// the scope description it was given and creates nothing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;

namespace Microsoft.Synchronization
{
    public enum SyncDirectionOrder { Upload, Download, UploadAndDownload, DownloadAndUpload }

    public enum SyncOrchestratorState { Ready, Uploading, Downloading, UploadingAndDownloading, DownloadingAndUploading, Canceling, Canceled }

    public class SyncOperationStatistics
    {
        public DateTime SyncStartTime { get; internal set; }
        public DateTime SyncEndTime { get; internal set; }
        public int DownloadChangesApplied { get; internal set; }
        public int DownloadChangesFailed { get; internal set; }
        public int DownloadChangesTotal { get; internal set; }
        public int UploadChangesApplied { get; internal set; }
        public int UploadChangesFailed { get; internal set; }
        public int UploadChangesTotal { get; internal set; }
    }

    public class SyncAbortedException : Exception
    {
        public SyncAbortedException(string message) : base(message) { }
    }

    public class SyncOrchestrator
    {
        public RelationalSyncProvider LocalProvider { get; set; }
        public RelationalSyncProvider RemoteProvider { get; set; }
        public SyncDirectionOrder Direction { get; set; }
        public SyncOrchestratorState State { get; private set; }

        /// <summary>
        /// Runs a session between the two providers. Without the sync engine no change is
        /// selected or applied, so the statistics count none.
        /// </summary>
        public SyncOperationStatistics Synchronize()
        {
            if (LocalProvider == null || RemoteProvider == null)
                throw new InvalidOperationException("Both providers must be set before Synchronize is called.");
            SyncOperationStatistics statistics = new SyncOperationStatistics { SyncStartTime = DateTime.Now };
            if (State == SyncOrchestratorState.Canceling)
            {
                State = SyncOrchestratorState.Canceled;
                throw new SyncAbortedException("The session was cancelled.");
            }
            State = SyncOrchestratorState.Ready;
            statistics.SyncEndTime = DateTime.Now;
            return statistics;
        }

        public void Cancel()
        {
            State = SyncOrchestratorState.Canceling;
        }
    }
}

namespace Microsoft.Synchronization.Data
{
    public enum DbConflictType { ErrorsOccurred, LocalUpdateRemoteUpdate, LocalUpdateRemoteDelete, LocalDeleteRemoteUpdate, LocalInsertRemoteInsert, LocalDeleteRemoteDelete }

    public enum DbSyncStage { ReadingMetadata, ReadingSchema, WritingMetadata, CleaningUpMetadata, SelectingChanges, ApplyingInserts, ApplyingUpdates, ApplyingDeletes }

    public enum DbSyncCreationOption { Skip, Create, CreateOrUseExisting }

    public class DbSyncConflict
    {
        public DbConflictType Type { get; set; }
        public DataTable LocalChange { get; set; }
        public DataTable RemoteChange { get; set; }
    }

    public class DbApplyChangeFailedEventArgs : EventArgs
    {
        public DbSyncConflict Conflict { get; set; }
        public DbConnection Connection { get; set; }
        public Exception Error { get; set; }
    }

    public class DbSyncTableProgress
    {
        public string TableName { get; set; }
    }

    public class DbSyncProgressEventArgs : EventArgs
    {
        public DbSyncStage Stage { get; set; }
        public DbSyncTableProgress TableProgress { get; set; }
    }

    public class DbSelectingChangesEventArgs : EventArgs { }

    public class DbChangesSelectedEventArgs : EventArgs { }

    public class DbNotProvisionedException : Exception
    {
        public DbNotProvisionedException(string message) : base(message) { }
    }

    public class DbPartiallyProvisionedException : Exception
    {
        public DbPartiallyProvisionedException(string message) : base(message) { }
    }

    public class DbSyncTableDescription
    {
        public DbSyncTableDescription(string tableName)
        {
            UnquotedGlobalName = tableName;
        }

        public string UnquotedGlobalName { get; private set; }
    }

    public class DbSyncScopeDescription
    {
        public DbSyncScopeDescription(string scopeName)
        {
            ScopeName = scopeName;
        }

        public string ScopeName { get; private set; }
        public List<DbSyncTableDescription> Tables { get; } = new List<DbSyncTableDescription>();
    }

    public abstract class RelationalSyncProvider : IDisposable
    {
        protected RelationalSyncProvider(string scopeName, DbConnection connection)
        {
            ScopeName = scopeName;
            Connection = connection;
        }

        public string ScopeName { get; private set; }
        public DbConnection Connection { get; private set; }
        public event EventHandler<DbApplyChangeFailedEventArgs> ApplyChangeFailed;
        public event EventHandler<DbSyncProgressEventArgs> SyncProgress;
        public event EventHandler<DbSelectingChangesEventArgs> SelectingChanges;
        public event EventHandler<DbChangesSelectedEventArgs> ChangesSelected;

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.Synchronization.Data.SqlServer
{
    public class SqlSyncProvider : RelationalSyncProvider
    {
        public SqlSyncProvider(string scopeName, SqlConnection connection) : base(scopeName, connection)
        {
        }

        public uint MemoryDataCacheSize { get; set; }
        public int ApplicationTransactionSize { get; set; }
    }

    public static class SqlSyncDescriptionBuilder
    {
        public static DbSyncTableDescription GetDescriptionForTable(string tableName, SqlConnection connection)
        {
            return new DbSyncTableDescription(tableName);
        }

        public static DbSyncScopeDescription GetDescriptionForScope(string scopeName, SqlConnection connection)
        {
            return new DbSyncScopeDescription(scopeName);
        }
    }

    public class SqlSyncScopeProvisioning
    {
        public SqlSyncScopeProvisioning(SqlConnection connection, DbSyncScopeDescription scopeDescription)
        {
            Connection = connection;
            ScopeDescription = scopeDescription;
        }

        public SqlConnection Connection { get; private set; }
        public DbSyncScopeDescription ScopeDescription { get; private set; }
        public DbSyncCreationOption CreateTableDefault { get; private set; }

        public void SetCreateTableDefault(DbSyncCreationOption option)
        {
            CreateTableDefault = option;
        }

        public void Apply()
        {
        }
    }

    public class SqlSyncScopeDeprovisioning
    {
        public SqlSyncScopeDeprovisioning(SqlConnection connection)
        {
            Connection = connection;
        }

        public SqlConnection Connection { get; private set; }

        public void DeprovisionStore()
        {
        }
    }
}

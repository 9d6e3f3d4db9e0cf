using System;
using System.Collections.Generic;
using System.ServiceModel;
using TorviDex;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// The central sync service that a central database's sync host offers its clients.
    /// </summary>
    [ServiceContract]
    public interface ISyncService
    {
        [OperationContract]
        bool PerformCentralSync(string Domain, List<SyncType> SyncTypes, SyncProcesses SyncProcess);

        /// <summary>Asks for a sync within the given number of seconds.</summary>
        [OperationContract]
        bool ForceCentralSync(int Seconds);

        [OperationContract]
        string GetCentralStatistics();

        [OperationContract]
        DateTime? GetLastSyncTime();

        [OperationContract]
        DateTime? GetNextSyncTime();
    }
}

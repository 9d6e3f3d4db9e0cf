/*
 * Exposes a CentralSync instance to other processes as a WCF ISyncService. StartService keeps the
 * instance in a static field and opens a ServiceHost built from this type, so the service objects
 * WCF creates itself reach the shared sync object through that field; StopService closes the host.
 * Each service method returns false, an empty string or null when no sync object is registered.
 */
using System.ServiceModel;
using FoxGeneric.Classes;
using TorviDex;
using FenraFen;
using System;
using System.Collections.Generic;


namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Providing access to the Sync Service from other systems
    /// </summary>
    class SyncServiceRequest : ISyncService
    {
        private static ServiceHost _sHost = null;
        private static CentralSync _syncApp = null;

        /// <summary>
        /// Any exception while building or opening the host gives false; _syncApp is assigned
        /// before the attempt.
        /// </summary>
        internal static bool StartService(CentralSync SyncApp, int Port)
        {
            bool success;
            try
            {
                _syncApp = SyncApp;
                _sHost = new ServiceHost(typeof(SyncServiceRequest));
                // TransportCredentialOnly permits the plain http address, and ClientCredentialType
                // None requests no client credential.
                var endPoint = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                endPoint.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                _sHost.AddServiceEndpoint(typeof(ISyncService), endPoint, "http://localhost:" + Port.ToString() + "/SyncService");

                _sHost.Open();
                success = true;
            }
            catch
            {
                success = false;
            }
            return success;
        }

        internal static void StopService()
        {
            // Does nothing when no host was created.
            if (_sHost != null)
                _sHost.Close();
        }

        #region Methods

        /// <summary>
        /// Used by Plugin to Manually issue central sync process
        /// </summary>
        /// <param name="Domain"></param>
        /// <param name="SyncTypes"></param>
        /// <param name="SyncProcess"></param>
        /// <returns></returns>
        public bool PerformCentralSync(string Domain, List<SyncType> SyncTypes, SyncProcesses SyncProcess)
        {
            if (_syncApp != null)
            {
                return _syncApp.PerformSync(Domain, SyncTypes, SyncProcess, true);
            }
            else
                return false;
        }

        public bool ForceCentralSync(int Seconds)
        {
            if (_syncApp != null)
            {
                // Only stores Seconds on ForceSync; acting on it is left to CentralSync.
                _syncApp.ForceSync = Seconds;
                return true;
            }
            else
                return false;
        }

        public string GetCentralStatistics()
        {
            if (_syncApp != null)
            {
                // Appends the next sync time on a new line, as day/month/four-digit year with
                // 24-hour time.
                return _syncApp.LastSyncResult + "\nNext Sync at " + string.Format("{0:dd/MM/yyyy HH:mm:ss}", _syncApp.NextSyncTime); ;
            }
            else
                return string.Empty;
        }

        public DateTime? GetLastSyncTime()
        {
            if (_syncApp != null)
            {
                return _syncApp.LastSyncTime;
            }
            else
                return null;
        }

        public DateTime? GetNextSyncTime()
        {
            if (_syncApp != null)
            {
                return _syncApp.NextSyncTime;
            }
            else
                return null;
        }

        #endregion

    }
}

/*
 * Holds one process-wide instance of each service's settings class in static fields, created when
 * ServiceSettings is first used. It also reads or writes string values under
 * HKEY_LOCAL_MACHINE\SOFTWARE\SubKey. Both registry methods upper-case the value name, so a name
 * written in one casing is read back in any other. Both log caught errors through a new Logging
 * instance; RegistryRead then returns defaultValue, and RegistryWrite returns false.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using FoxGeneric.Classes;
using Newtonsoft.Json;


namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Service Settings
    /// </summary>
    public static class ServiceSettings
    {
        public static CentralSyncSettings CentralSyncSetting = new CentralSyncSettings();
        public static AutoCheckoutSettings AutoCheckoutSetting = new AutoCheckoutSettings();
        public static CalendarReceiverSettings CalendarReceiverSetting = new CalendarReceiverSettings();
        public static SendEmailSettings SendEmailSetting = new SendEmailSettings();
        public static PaxtonServerSettings PaxtonServerSetting = new PaxtonServerSettings();

        /// <summary>
        /// Read Value from local registry
        /// </summary>
        /// <param name="SubKey">SkyVisitor, for example</param>
        /// <param name="KeyName">Setting Name</param>
        /// <param name="defaultValue">Default if error</param>
        /// <returns></returns>
        public static object RegistryRead(string SubKey, string KeyName, object defaultValue)
        {
            // OpenSubKey opens the key read-only and returns null for a missing key, so GetValue
            // throws and the catch returns defaultValue. A missing value under an existing key
            // yields null instead, since defaultValue is returned only when reading throws.
            RegistryKey registry = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + SubKey);
            try
            {
                return registry.GetValue(KeyName.ToUpper());
            }
            catch (Exception ex)
            {
                Logging fred = new Logging((int)Log.LogMode.INFORMATION, SubKey, false);
                fred.LogMessage(Log.LogMode.INFORMATION, ex.Message + " Reading registry " + KeyName.ToUpper(), EventLogEntryType.Error);
                return defaultValue;
            }
        }

        /// <summary>
        /// Write Local Setting to registry
        /// </summary>
        /// <param name="SubKey"></param>
        /// <param name="KeyName"></param>
        /// <param name="Value"></param>
        public static bool RegistryWrite(string SubKey, string KeyName, string Value)
        {
            try
            {
                // CreateSubKey opens the key for writing and creates it if needed. Writing under
                // LocalMachine normally needs administrative rights, and a refusal returns false.
                RegistryKey registry = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + SubKey);
                registry.SetValue(KeyName.ToUpper(), Value);
                return true;
            }
            catch (Exception ex)
            {
                Logging fred = new Logging((int)Log.LogMode.INFORMATION, SubKey, false);
                fred.LogMessage(Log.LogMode.INFORMATION, ex.Message + " Writing registry " + KeyName.ToUpper(), EventLogEntryType.Error);
                return false;
            }
        }

    }
}

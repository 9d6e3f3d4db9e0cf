using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FenraFen;
using Fox.ORM;
using Microsoft.Win32;

namespace LDAPSyncService
{
    /// <summary>
    /// The import's settings, kept in the registry under HKLM\SOFTWARE\SkyVisitorLDAPImport: the
    /// schedule and log level at the root, and one sub-key per profile ("{guid}") with its
    /// SkyVisitor and LDAP values. Passwords are stored encrypted.
    /// </summary>
    public static class Settings
    {
        public const string ServiceName = "SkyVisitorLDAPImport";
        private const string RootKey = @"SOFTWARE\" + ServiceName;

        private static string _SubKey = string.Empty;

        public static bool RunAsService { get; set; }
        public static User TemplateUser { get; set; }

        // Global values
        public static TimeSpan StartTime { get; set; }
        public static TimeSpan EndTime { get; set; }
        public static int SyncRate { get; set; }
        public static int OtherSyncRate { get; set; }
        public static int LogLevel { get; set; }

        // Profile values
        public static string ProfileName { get; set; }
        public static string ProfileEnabled { get; set; }
        public static string MappingFile { get; set; }
        public static string SkyVisitorURL { get; set; }
        public static string Database { get; set; }
        public static string SkyVisitorLogin { get; set; }
        public static string SkyVisitorPassword { get; set; }
        public static string SkyVisitorTemplate { get; set; }
        public static string LDAPDomain { get; set; }
        public static string LDAPPort { get; set; }
        public static bool LDAPSecureSocketLayer { get; set; }
        public static string LDAPUsername { get; set; }
        public static string LDAPPassword { get; set; }
        public static string LDAPVersion { get; set; }
        public static string LDAPPageSize { get; set; }
        public static string LDAPDN { get; set; }
        public static string LDAPFilter { get; set; }
        public static SearchScope LDAPSearchScope { get; set; }
        public static string LDAPOUToExclude { get; set; }
        public static string LDAPOUToInclude { get; set; }
        public static bool DisableRemovedUsers { get; set; }
        public static string LDAPSynclastSuccessful { get; set; }

        /// <summary>Filters are kept separated by ';', each a whole parenthesised filter.</summary>
        public static List<string> LDAPFilterList { get { return SplitList(LDAPFilter, ';', false); } }
        /// <summary>The OUs as they appear in a distinguished name ("ou=sales"), lower case.</summary>
        public static List<string> LDAPOUToIncludeList { get { return SplitList(LDAPOUToInclude, ',', true); } }
        public static List<string> LDAPOUToExcludeList { get { return SplitList(LDAPOUToExclude, ',', true); } }

        private static List<string> SplitList(string Value, char Separator, bool Lower)
        {
            return (Value ?? string.Empty).Split(Separator).Select(s => Lower ? s.Trim().ToLower() : s.Trim()).Where(s => s != string.Empty).ToList();
        }

        private static string KeyPath(string SubKey)
        {
            return string.IsNullOrEmpty(SubKey) ? RootKey : RootKey + @"\" + SubKey;
        }

        private static string Read(RegistryKey Key, string Name, string Default = "", bool Encrypted = false)
        {
            object value = Key == null ? null : Key.GetValue(Name);
            if (value == null)
                return Default;
            if (!Encrypted)
                return value.ToString();
            try
            {
                return new SimpleAES().DecryptString(value.ToString());
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Reads the global values, and the values of the profile under SubKey; later writes go
        /// to that profile (to the root when SubKey is empty).
        /// </summary>
        public static void ReadSettings(string SubKey)
        {
            _SubKey = SubKey ?? string.Empty;
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(RootKey))
            {
                string[] rate = Read(root, "ImportRate", "00:00,23:59,60,0").Split(',');
                StartTime = rate.Length > 0 && TimeSpan.TryParse(rate[0], out TimeSpan start) ? start : TimeSpan.Zero;
                EndTime = rate.Length > 1 && TimeSpan.TryParse(rate[1], out TimeSpan end) ? end : new TimeSpan(23, 59, 0);
                SyncRate = rate.Length > 2 ? ConvertEx.ToInt(rate[2]) : 60;
                OtherSyncRate = rate.Length > 3 ? ConvertEx.ToInt(rate[3]) : 0;
                LogLevel = ConvertEx.ToInt(Read(root, "LogLevel", "2"));
            }
            using (RegistryKey profile = _SubKey == string.Empty ? null : Registry.LocalMachine.OpenSubKey(KeyPath(_SubKey)))
            {
                ProfileName = Read(profile, "ProfileName");
                ProfileEnabled = Read(profile, "ProfileEnabled", "True");
                MappingFile = Read(profile, "MappingFile", "Mapping.xml");
                SkyVisitorURL = Read(profile, "WebURL");
                Database = Read(profile, "svDatabase");
                SkyVisitorLogin = Read(profile, "svLogin");
                SkyVisitorPassword = Read(profile, "svPassword", "", true);
                SkyVisitorTemplate = Read(profile, "svTemplate");
                LDAPDomain = Read(profile, "LDAPDomain");
                LDAPPort = Read(profile, "LDAPPort", "389");
                LDAPSecureSocketLayer = ConvertEx.ToBool(Read(profile, "LDAPSecureSocketLayer", "False"));
                LDAPUsername = Read(profile, "LDAPUsername");
                LDAPPassword = Read(profile, "LDAPPassword", "", true);
                LDAPVersion = Read(profile, "LDAPVersion", "3");
                LDAPPageSize = Read(profile, "LDAPPageSize", "1000");
                LDAPDN = Read(profile, "ldapDN");
                LDAPFilter = Read(profile, "ldapFilter");
                LDAPSearchScope = Enum.TryParse(Read(profile, "LDAPSearchScope", "Subtree"), true, out SearchScope scope) ? scope : SearchScope.Subtree;
                LDAPOUToExclude = Read(profile, "OUToExclude");
                LDAPOUToInclude = Read(profile, "OUToInclude");
                DisableRemovedUsers = ConvertEx.ToBool(Read(profile, "DisableRemovedUsers", "False"));
                LDAPSynclastSuccessful = Read(profile, "LastSuccessfulSync");
            }
        }

        /// <summary>
        /// Writes a value to the current profile (or the root); an encrypted value is kept as
        /// SimpleAES text.
        /// </summary>
        public static void RegistryWrite(string Name, string Value, bool Encrypt = false)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath(_SubKey)))
                key.SetValue(Name, Encrypt ? new SimpleAES().EncryptToString(Value ?? string.Empty) : (Value ?? string.Empty));
        }

        public static void RegistryDelete(string SubKey)
        {
            if (!string.IsNullOrEmpty(SubKey))
                Registry.LocalMachine.DeleteSubKeyTree(KeyPath(SubKey), false);
        }

        /// <summary>
        /// The profiles under the root, in key order, numbered from 1 for the menu.
        /// </summary>
        public static List<LDAPProfile> GetProfiles()
        {
            List<LDAPProfile> profiles = new List<LDAPProfile>();
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(RootKey))
            {
                if (root == null)
                    return profiles;
                const string keys = "123456789abcdefghijklmnopqrstuvwxyz";
                foreach (string subKey in root.GetSubKeyNames().OrderBy(k => k))
                {
                    using (RegistryKey profile = root.OpenSubKey(subKey))
                    {
                        profiles.Add(new LDAPProfile
                        {
                            RegistrySubKey = subKey,
                            Description = Read(profile, "ProfileName", subKey),
                            IsEnabled = ConvertEx.ToBool(Read(profile, "ProfileEnabled", "True")),
                            KeyPress = profiles.Count < keys.Length ? keys[profiles.Count] : ' '
                        });
                    }
                }
            }
            return profiles;
        }

        /// <summary>
        /// Reads the mapping file of the current profile; a relative path is taken from the
        /// program's folder. Null when it cannot be read.
        /// </summary>
        public static Mapping GetXMLMappingFile()
        {
            string path = Path.IsPathRooted(MappingFile) ? MappingFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MappingFile);
            try
            {
                using (StreamReader reader = new StreamReader(path))
                    return (Mapping)new XmlSerializer(typeof(Mapping)).Deserialize(reader);
            }
            catch (Exception ex)
            {
                LogMessage(1, "Unable to read the mapping file " + path + ": " + ex.Message, EventLogEntryType.Error);
                return null;
            }
        }

        /// <summary>
        /// Logs a message at or below the configured level to the event log, and to the console
        /// when not running as a service.
        /// </summary>
        public static void LogMessage(int Level, string Message, EventLogEntryType EntryType)
        {
            if (Level > LogLevel)
                return;
            if (!RunAsService)
                Console.WriteLine(Message);
            try
            {
                if (!EventLog.SourceExists(ServiceName))
                    EventLog.CreateEventSource(ServiceName, "Application");
                EventLog.WriteEntry(ServiceName, Message, EntryType);
            }
            catch (Exception ex)
            {
                if (!RunAsService)
                    Console.WriteLine("Unable to write to the event log: " + ex.Message);
            }
        }
    }
}

/*
 * Runs an LDAP user import on a schedule, either inside a Windows service or from an interactive
 * console menu, once for each enabled profile. All configuration lives in the static Settings
 * class: each ReadSettings call replaces the active profile, and later reads, RegistryWrite calls
 * and imports use whichever profile was loaded last. Start creates a shared timer, and
 * OnTimedEvent walks the profiles, calls PerformLDAPSync for each one and then reschedules itself
 * from the configured time window. PerformLDAPSync relies on CheckDomain, which reads a database
 * list from the configured URL, finds a reachable database, checks the login and loads a template
 * user before the import runs. The console side goes from ShowMenu to ShowProfiles to ShowSetting
 * to EnterSetting, and fields are edited through ReadLineWithDefault's prefilled input.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Linq;
using FenraFen;
using FenraFen.DatabasePicker;
using Fox.ORM;

namespace LDAPSyncService
{
    /// <summary>
    /// Holds both the service's timer loop and the console configuration screens, so nearly every
    /// method reads or writes the static Settings state rather than instance fields.
    /// </summary>
    internal class LDAPSyncApp
    {
        /// <summary>
        /// Static so OnTimedEvent, Start and Stop all share one timer; Start must run before Stop
        /// or OnTimedEvent, because the timer is only created there.
        /// </summary>
        private static System.Timers.Timer eventTimer;
        private static DateTime? _lastSyncTime = null;
        /// <summary>
        /// Set each time the timer is armed: by Start, after a normal run, and on the five-minute
        /// retry after an error.
        /// </summary>
        private static DateTime? _nextSyncTime = null;

        public static DateTime? LastSyncTime => _lastSyncTime;

        public static DateTime? NextSyncTime => _nextSyncTime;

        /// <summary>
        /// Standard SqlClient connection string; CheckDomain fills it in the order data source,
        /// catalog, user id, password.
        /// </summary>
        private string ConnectionStringFormat = @"Data Source={0};Initial Catalog={1};User ID={2};Password={3}";
        /// <summary>
        /// Entity Framework connection string that wraps the SqlClient string as its provider
        /// connection string; CheckDomain substitutes the whole result of ConnectionStringFormat
        /// into the single placeholder.
        /// </summary>
        private string EFConnectionStringFormat = @"metadata=res://*/Fox.csdl|res://*/Fox.ssdl|res://*/Fox.msl;provider=System.Data.SqlClient;provider connection string=""{0};Persist Security Info=True;MultipleActiveResultSets=True""";

        /// <summary>
        /// Records the run mode before anything else, because ShowMenu and ServiceInstaller branch
        /// on it; it then loads the global settings, which use the empty subkey.
        /// </summary>
        public LDAPSyncApp(bool RunAsService)
        {
            Settings.RunAsService = RunAsService;
            Settings.ReadSettings(string.Empty);
        }

        /// <summary>
        /// Runs on a thread-pool thread each time the timer elapses; it imports every enabled
        /// profile, then computes how many minutes to wait before the next tick.
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // The timer is off for the whole run, so a slow import cannot overlap with the next
            // tick; the finally block turns it back on with the new Interval.
            eventTimer.Enabled = false;
            try
            {
                // Each profile is loaded into the shared Settings just before its own import, so
                // PerformLDAPSync and CheckDomain see that profile's URL, login and LDAP values.
                List<LDAPProfile> profiles = Settings.GetProfiles();
                foreach (LDAPProfile profile in profiles)
                {
                    if (profile.IsEnabled)
                    {
                        Settings.ReadSettings(profile.RegistrySubKey);

                        // An empty last-success mark becomes null, which asks for a run with no
                        // start date; an exception from any profile skips the remaining profiles
                        // and the schedule calculation and goes to the catch.
                        PerformLDAPSync(string.IsNullOrEmpty(Settings.LDAPSynclastSuccessful) ? null : Settings.LDAPSynclastSuccessful, false, Settings.DisableRemovedUsers);
                    }
                }

                // The schedule values are read after the loop, from whatever Settings holds at
                // that point.
                int importPeriod = 0;
                // Inside the StartTime to EndTime window, SyncRate applies; outside it,
                // OtherSyncRate applies; a rate of 0 means waiting until the next StartTime.
                if (TimeSpan.Compare(DateTime.Now.TimeOfDay, Settings.StartTime) >= 0 && TimeSpan.Compare(DateTime.Now.TimeOfDay, Settings.EndTime) <= 0)
                {
                    // Example: StartTime 08:00 and now 09:00 gives -60 minutes, which becomes
                    // 1380, so the next run is tomorrow at 08:00.
                    if (Settings.SyncRate == 0)
                    {
                        TimeSpan ts = Settings.StartTime;
                        ts = ts.Subtract(DateTime.Now.TimeOfDay);
                        importPeriod = (int)ts.TotalMinutes;
                        if (importPeriod < 1)
                            importPeriod += 1440;
                    }
                    else
                    {
                        importPeriod = Settings.SyncRate;
                    }
                }
                else
                {
                    // Example: StartTime 08:00 and now 20:00 gives -720, which becomes 720
                    // minutes; at 06:00 it gives 120 minutes, already positive.
                    if (Settings.OtherSyncRate == 0)
                    {
                        TimeSpan ts = Settings.StartTime;
                        ts = ts.Subtract(DateTime.Now.TimeOfDay);
                        importPeriod = (int)ts.TotalMinutes;
                        if (importPeriod < 1)
                            importPeriod += 1440;
                    }
                    else
                    {
                        importPeriod = Settings.OtherSyncRate;
                    }
                }
                Settings.LogMessage(3, "Completed. Next import in " + importPeriod + " minutes", System.Diagnostics.EventLogEntryType.Information);
                // Interval is in milliseconds, so 15 minutes becomes 900000.
                eventTimer.Interval = importPeriod * 1000 * 60;
                _nextSyncTime = DateTime.Now.AddMinutes(importPeriod);
            }
            catch (Exception ex)
            {
                Settings.LogMessage(3, ex.Message, System.Diagnostics.EventLogEntryType.Error);
                // After any failure the import is retried in five minutes, whatever the configured
                // rates are.
                eventTimer.Interval = 1000 * 60 * 5;
                _nextSyncTime = DateTime.Now.AddMinutes(5);
            }
            finally
            {
                // Always re-enabled, so a failed run never stops the schedule.
                eventTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Uses the LDAP values of the currently loaded profile; ShowSetting calls it after
        /// ReadSettings for the selected subkey.
        /// </summary>
        public void TestLDAPConnection()
        {

            LDAPSync ldapSyc = new LDAPSync(true);
            ldapSyc.TestConnectionToLDAPServer();
        }

        /// <summary>
        /// Imports the currently loaded profile; lastSuccessDate null requests a run with no start
        /// date, while matchManualEntries and debug come from the console menu choice. It returns
        /// true on every path, so the outcome is reported only through the log.
        /// </summary>
        public bool PerformLDAPSync(string lastSuccessDate = null, bool matchManualEntries = false, bool disableRemovedUsers = false, bool debug=false)
        {
            // Taken in UTC before the import starts, so the stored mark is the start time of this
            // run; ShowSetting parses it back with the same format string.
            string dbLDAPTime = DateTime.UtcNow.ToString("yyyyMMddHHmmss.s");
            Settings.LogMessage(2, "Import profile " + Settings.ProfileName, System.Diagnostics.EventLogEntryType.Information);
            LDAPSync ldapSyc = new LDAPSync(debug);
            // CheckDomain returns null when no database, login or connection works, and in that
            // case nothing is imported and the mark is kept.
            string strConnectionString = CheckDomain();
            if (!string.IsNullOrEmpty(strConnectionString))
            {
                
                if (ldapSyc.ImportData(strConnectionString, lastSuccessDate, matchManualEntries, disableRemovedUsers))
                {
                    // The mark is advanced only when the import succeeded and touched at least one
                    // user; otherwise the old mark remains and the next run reuses it.
                    if (ldapSyc.NewUsers > 0 || ldapSyc.UpdatedUsers > 0 || ldapSyc.ExcludedUsers > 0 || ldapSyc.RejectedUsers>0)
                    {
                        Settings.RegistryWrite("LastSuccessfulSync", dbLDAPTime);
                        Settings.LDAPSynclastSuccessful = dbLDAPTime;
                    }

                    Settings.LogMessage(2, ldapSyc.NewUsers + " new SkyVisitor users", System.Diagnostics.EventLogEntryType.Information);
                    Settings.LogMessage(2, ldapSyc.UpdatedUsers + " updated SkyVisitor users", System.Diagnostics.EventLogEntryType.Information);
                    Settings.LogMessage(2, ldapSyc.ExcludedUsers + " excluded SkyVisitor users", System.Diagnostics.EventLogEntryType.Information);
                    Settings.LogMessage(2, ldapSyc.RejectedUsers + " rejected SkyVisitor users", System.Diagnostics.EventLogEntryType.Information);
                    if (disableRemovedUsers)
                    {
                        Settings.LogMessage(2, ldapSyc.DisabledUsers + " disabled SkyVisitor users", System.Diagnostics.EventLogEntryType.Information);
                        Settings.LogMessage(2, ldapSyc.EnabledUsers + " enabled SkyVisitor users", System.Diagnostics.EventLogEntryType.Information);
                    }
                    Settings.LogMessage(2, "Import Completed.", System.Diagnostics.EventLogEntryType.Information);
                }
            }
            
            return true;
        }

        /// <summary>
        /// Arms the first tick: within the window, or whenever OtherSyncRate is non-zero, the first
        /// import starts in three seconds; otherwise the timer waits until StartTime.
        /// </summary>
        public void Start()
        {
            Settings.LogMessage(2, "Starting...", System.Diagnostics.EventLogEntryType.Information);
            int next = 0;
            // && binds tighter than ||, so this reads as (inside window) || OtherSyncRate != 0.
            if (TimeSpan.Compare(DateTime.Now.TimeOfDay, Settings.StartTime) >= 0 && TimeSpan.Compare(DateTime.Now.TimeOfDay, Settings.EndTime) <=0 || Settings.OtherSyncRate != 0)
            {
                eventTimer = new System.Timers.Timer(3000);
                _nextSyncTime = DateTime.Now.AddSeconds(3);
            }
            else
            {
                // Example: StartTime 07:00 and now 22:30 gives -55800 s, plus 1 is -55799, then
                // plus 86400 is 30601 s, logged as 510 minutes.
                TimeSpan ts = Settings.StartTime;

                ts = ts.Subtract(DateTime.Now.TimeOfDay);
                next = (int)ts.TotalSeconds + 1;
                if (next < 1)
                    next = next + 86400; //seconds in 24 hours

                _nextSyncTime = DateTime.Now.AddSeconds(next) ;

                // This first interval is in seconds converted to milliseconds; after the first
                // tick, OnTimedEvent sets the interval in minutes.
                eventTimer = new System.Timers.Timer(next * 1000);
                next = next / 60;
                Settings.LogMessage(3, "Next import in " + next + " minutes", System.Diagnostics.EventLogEntryType.Information);
            }
            
            
            

            // Elapsed is the only path into OnTimedEvent, which reschedules itself, so Start is
            // called once per run.
            eventTimer.Elapsed += new ElapsedEventHandler(this.OnTimedEvent);
            eventTimer.Enabled = true;
        }

        /// <summary>
        /// Assumes Start has created the timer; stopping only disables and detaches, so an import
        /// already in progress finishes.
        /// </summary>
        public void Stop()
        {
            Settings.LogMessage(2, "Stopping...", System.Diagnostics.EventLogEntryType.Information);
            if (!eventTimer.Enabled)
            {
                eventTimer.Enabled = false;
            }
            eventTimer.Enabled = false;
            // A new delegate for the same method and target compares equal, so this removes the
            // handler Start attached.
            eventTimer.Elapsed -= new ElapsedEventHandler(OnTimedEvent);
        }

        /// <summary>
        /// Console menu loop: it returns false on Escape and true for option 6 or immediately in
        /// service mode; settings are reloaded every pass, so edits made in submenus show at once.
        /// </summary>
        public bool ShowMenu()
        {
            bool done = false;
            if (Settings.RunAsService == false)
            {
                do
                {
                    Settings.ReadSettings(string.Empty);
                    Console.Clear();
                    Console.WriteLine("      Service Status: " + ServiceStatus());
                    Console.WriteLine();
                    Console.WriteLine("        Import Every: " + Settings.SyncRate + " minutes from " + Settings.StartTime.ToString(@"hh\:mm") + " to " + Settings.EndTime.ToString(@"hh\:mm") + " then every " + Settings.OtherSyncRate + " minutes");
                    Console.WriteLine("           Log Level: " + Settings.LogLevel);
                    Console.WriteLine();
                    Console.WriteLine(" Select:");
                    Console.WriteLine();
                    Console.WriteLine("   0 - Change profile details.");
                    Console.WriteLine("   1 - Change sync rate and log level.");
                    Console.WriteLine("   2 - Install application as a service.");
                    Console.WriteLine("   3 - Uninstall service.");
                    Console.WriteLine("   4 - Start service.");
                    Console.WriteLine("   5 - Stop service.");
                    Console.WriteLine("   6 - Run as application.");
                    Console.WriteLine();
                    Console.WriteLine("Press ESC to quit.");
                    ConsoleKeyInfo key = Console.ReadKey();


                    // Stays true unless a service action returned false; the failure paths of
                    // those helpers print without waiting, so the pause below lets the message be
                    // read.
                    bool spaceForEnter = true;
                    Console.Clear();
                    if (key.KeyChar == '0')
                    {
                        ShowProfiles();
                    }
                    if (key.KeyChar == '1')
                    {
                        EnterSetting();
                    }
                    if (key.KeyChar == '2') { spaceForEnter = ServiceInstaller(true); }
                    if (key.KeyChar == '3') { spaceForEnter = ServiceInstaller(false); }
                    if (key.KeyChar == '4') { spaceForEnter = RunService(true); }
                    if (key.KeyChar == '5') { spaceForEnter = RunService(false); }
                    // Run as application: a running service is stopped first, and only if that
                    // stop succeeds, or no service is running, does the method return true.
                    if (key.KeyChar == '6')
                    {
                        if (ServiceStatus() == "Running")
                            spaceForEnter = RunService(false);
                        if (spaceForEnter)
                            return true;
                    }
                    

                    // Escape's KeyChar matches none of the digits above, so it reaches this check
                    // without running an action.
                    if (key.Key == ConsoleKey.Escape)
                    {
                        return false;
                    }
                    if (!spaceForEnter)
                    {
                        Console.WriteLine();
                        Console.WriteLine("\nPress any key.");
                        Console.ReadKey();
                    }

                } while (!done);
            }
            return true;
        }

        /// <summary>
        /// Lists the profiles and lets one be chosen by its KeyPress character, or '0' to create
        /// one; it loops until Escape.
        /// </summary>
        private void ShowProfiles()
        {
            do
            {
                Console.Clear();
                Console.WriteLine("Select Profile");
                Console.WriteLine();
                Console.WriteLine("  0 - Create New Profile");
                // Re-read on every pass, so a profile deleted or added in ShowSetting or
                // EnterSetting appears in the list straight away.
                List<LDAPProfile> profiles = Settings.GetProfiles();
                
                foreach (LDAPProfile profile in profiles)
                {
                    Console.WriteLine("  " + profile.KeyPress + " - " + profile.Description + (profile.IsEnabled == false ? " (Disabled)" : ""));
                }
                Console.WriteLine();
                Console.WriteLine("Press ESC for main menu.");
                ConsoleKeyInfo key = Console.ReadKey();
                if (key.Key == ConsoleKey.Escape)
                {
                    break;
                }

                if (key.KeyChar == '0')
                {
                    // A new profile gets a braced GUID subkey, and ReadSettings makes it the
                    // active profile; EnterSetting passes no subkey to RegistryWrite, so the
                    // fields go to the profile loaded last.
                    string registrySubKey = "{" + Guid.NewGuid().ToString() + "}";
                    Settings.ReadSettings(registrySubKey);
                    EnterSetting(registrySubKey);
                }
                else
                {
                    // A key that matches no profile leaves selectedProfile null, and the list is
                    // just redrawn.
                    LDAPProfile selectedProfile = profiles.Where(p => p.KeyPress == key.KeyChar).FirstOrDefault();
                    if(selectedProfile != null)
                    {
                        ShowSetting(selectedProfile.RegistrySubKey);
                    }
                }
            } while (true);
        }

        /// <summary>
        /// Shows one profile and its actions; it returns to the profile list on Escape or after the
        /// profile is deleted.
        /// </summary>
        private void ShowSetting(string RegistrySubKey)
        {
            do
            {
                // Reloaded on each pass, so values changed by EnterSetting or by an import's new
                // last-sync mark are shown.
                Settings.ReadSettings(RegistrySubKey);
                
                // On a missing or badly formatted mark TryParseExact fails and lastSync is
                // DateTime.MinValue.
                DateTime.TryParseExact(Settings.LDAPSynclastSuccessful, "yyyyMMddHHmmss.s", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime lastSync);
                
                Console.Clear();
                Console.WriteLine("                                       " + Settings.ProfileName);
                Console.WriteLine();
                Console.WriteLine("    Field Mapping File: " + Settings.MappingFile);
                Console.WriteLine("             Last Sync: " + DateTimeHelper.ToNiceDateString(lastSync) + " " + DateTimeHelper.ToNiceTimeString(lastSync) + " UTC");
                Console.WriteLine();
                Console.WriteLine("        SkyVisitor URL: " + Settings.SkyVisitorURL);
                Console.WriteLine("      SkyVisitor Login: " + (Settings.Database + "." + Settings.SkyVisitorLogin).PadRight(25) + "Template: " + Settings.SkyVisitorTemplate);
                Console.WriteLine();
                Console.WriteLine("           LDAP Domain: " + Settings.LDAPDomain.PadRight(29) + "Port: " + Settings.LDAPPort.PadRight(10) + "SSL: " + Settings.LDAPSecureSocketLayer);
                Console.WriteLine("         LDAP Username: " + Settings.LDAPUsername.PadRight(30));
                Console.WriteLine("          LDAP Version: " + Settings.LDAPVersion.PadRight(4) + "Page Size: " + Settings.LDAPPageSize);
                Console.WriteLine("        LDAP Search DN: " + Settings.LDAPDN);
                Console.WriteLine("           LDAP Filter: " + Settings.LDAPFilter);
                Console.WriteLine("     LDAP Search Scope: " + Settings.LDAPSearchScope);
                Console.WriteLine("   OU To Exclude (CSV): " + Settings.LDAPOUToExclude);
                Console.WriteLine("   OU To Include (CSV): " + Settings.LDAPOUToInclude);
                Console.WriteLine(" Disable Removed Users: " + Settings.DisableRemovedUsers);
                Console.WriteLine();
                Console.WriteLine(" Select:");
                Console.WriteLine();
                Console.WriteLine("   0 - Change details.");
                Console.WriteLine("   1 - Test connection to LDAP server.");
                Console.WriteLine("   2 - Test connection to SkyVisitor.");
                Console.WriteLine("   3 - Run import. ");
                Console.WriteLine("   4 - Delete profile. ");
                Console.WriteLine();
                Console.WriteLine("Press ESC for previous menu.");
                ConsoleKeyInfo key = Console.ReadKey();

                Console.Clear();
                // Escape is not a digit, so it falls to default, which leaves the method; any
                // other unknown key redraws the screen.
                switch (key.KeyChar)
                {
                    case '0':
                        EnterSetting(RegistrySubKey);
                        break;
                    case '1':
                        Console.WriteLine("Testing connection to LDAP server.");
                        TestLDAPConnection();
                        Console.WriteLine("Press any key to continue.");
                        Console.ReadKey();
                        break;
                    case '2':
                        Console.WriteLine("Testing connection to SkyVisitor website and database.");
                        CheckDomain(true);
                        Console.WriteLine("Press any key to continue.");
                        Console.ReadKey();
                        break;
                    case '3':
                        // The four choices cover all users (null date) or users since the stored
                        // mark, each with or without matching existing user names; all run with
                        // debug on. A choice or Escape breaks out of this inner loop, and other
                        // keys redraw it.
                        do
                        {
                            Console.Clear();
                            Console.WriteLine("Select");
                            Console.WriteLine();
                            Console.WriteLine("   0 - All users and match existing SkyVisitor user names.");
                            Console.WriteLine("   1 - All users and create duplicate SkyVisitor users.");
                            Console.WriteLine("   2 - Users since the last import and match existing SkyVisitor user names.");
                            Console.WriteLine("   3 - Users since the last import and create duplicate SkyVisitor users. ");
                            Console.WriteLine();
                            Console.WriteLine("Press ESC for previous menu.");
                            key = Console.ReadKey();
                            Console.Clear();
                            if (key.KeyChar == '0')
                            {
                                PerformLDAPSync(null, true, Settings.DisableRemovedUsers, true);
                                break;
                            }
                            if (key.KeyChar == '1')
                            {
                                PerformLDAPSync(null, false, Settings.DisableRemovedUsers, true);
                                break;
                            }
                            if (key.KeyChar == '2')
                            {
                                PerformLDAPSync((string.IsNullOrEmpty(Settings.LDAPSynclastSuccessful) ? null : Settings.LDAPSynclastSuccessful), true, Settings.DisableRemovedUsers, true);
                                break;
                            }
                            if (key.KeyChar == '3')
                            {
                                PerformLDAPSync(string.IsNullOrEmpty(Settings.LDAPSynclastSuccessful) ? null : Settings.LDAPSynclastSuccessful, false, Settings.DisableRemovedUsers, true);
                                break;
                            }
                            if (key.Key == ConsoleKey.Escape)
                            {
                                break;
                            }
                        } while (true);
                        // key still holds the submenu key here, so the pause is skipped only when
                        // the submenu was left with Escape.
                        if (key.Key != ConsoleKey.Escape)
                        {
                            Console.WriteLine("Press any key to continue.");
                            Console.ReadKey();
                        }
                        break;
                    case '4':
                        Console.Clear();
                        Console.WriteLine("Are you sure you want to delete " + Settings.ProfileName);
                        key = Console.ReadKey();
                        // Only 'Y' or 'y' deletes; any other key keeps the profile and redraws the
                        // screen.
                        if(key.KeyChar == 'Y' || key.KeyChar == 'y')
                        {
                            Settings.RegistryDelete(RegistrySubKey);
                            return;
                        }

                        break;
                    default:
                        if (key.Key == ConsoleKey.Escape)
                            return;
                        break;
                }
            } while (true);
        }

        /// <summary>
        /// With a subkey, it edits the fields of the profile already loaded by ReadSettings; with
        /// the default empty string, which ShowMenu uses, it edits only the global schedule and log
        /// level.
        /// </summary>
        private void EnterSetting(string RegistrySubKey="")
        {

            Console.Clear();
            Console.WriteLine();
            if (RegistrySubKey != string.Empty)
            {
                // Records the executable's folder with each profile the console edits.
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                Settings.RegistryWrite("InstallFolder", appPath, false);

                Console.WriteLine("Profile Name: ");
                Settings.RegistryWrite("ProfileName", ReadLineWithDefault(Settings.ProfileName), false);
                Console.WriteLine("Profile Enabled: ");
                string profileEnabled = ReadLineWithDefault(Settings.ProfileEnabled);
                Settings.RegistryWrite("ProfileEnabled", profileEnabled, false);
                // Answering a disabled value stops here: the remaining fields are left unchanged
                // and the final ReadSettings is skipped.
                if (!ConvertEx.ToBool(profileEnabled))
                    return;

                Console.WriteLine("Field Mapping File: ");
                Settings.RegistryWrite("MappingFile", ReadLineWithDefault(Settings.MappingFile), false);

                Console.WriteLine("SkyVisitor URL: ");
                Settings.RegistryWrite("WebURL", ReadLineWithDefault(Settings.SkyVisitorURL), false);

                string svLogin;
                // Repeats until the entry contains a dot; it splits at the first dot, so
                // "prod.admin" becomes database "prod" and login "admin", and "a.b.c" becomes "a"
                // and "b.c".
                do
                {
                    Console.WriteLine("SkyVisitor Username: ");
                    svLogin = ReadLineWithDefault((Settings.Database != string.Empty && Settings.SkyVisitorLogin != string.Empty) ? Settings.Database + "." + Settings.SkyVisitorLogin : "");
                    if (svLogin.Contains(@"."))
                    {
                        Settings.RegistryWrite("svDatabase", svLogin.Substring(0, svLogin.IndexOf(".")), false);
                        Settings.RegistryWrite("svLogin", svLogin.Substring(svLogin.IndexOf(".") + 1), false);
                    }
                    else
                    {
                        Console.WriteLine("Invalid Username. Must be in the format [domain].[username]");
                    }
                } while (!svLogin.Contains(@"."));

                // Passwords are never prefilled or shown; a blank entry keeps the stored value,
                // and the third argument is true only for the two password fields.
                Console.WriteLine("SkyVisitor Password(leave blank to keep current password): ");
                string svPassword = ReadLineWithDefault("", true);
                if (svPassword != string.Empty)
                    Settings.RegistryWrite("svPassword", svPassword, true);

                Console.WriteLine("SkyVisitor User Template: ");
                Settings.RegistryWrite("svTemplate", ReadLineWithDefault(Settings.SkyVisitorTemplate), false);


                Console.WriteLine("LDAP Domain: ");
                Settings.RegistryWrite("LDAPDomain", ReadLineWithDefault(Settings.LDAPDomain), false);
                Console.WriteLine("LDAPPort: ");
                Settings.RegistryWrite("LDAPPort", ReadLineWithDefault(Settings.LDAPPort), false);

                // A blank answer is stored as "false" instead of an empty string; Disable Removed
                // Users below does the same.
                Console.WriteLine("Use Secure Socket Layer(default=false):");
                string sll = ReadLineWithDefault(Settings.LDAPSecureSocketLayer.ToString());
                if (string.IsNullOrEmpty(sll))
                    sll = "false";
                Settings.RegistryWrite("LDAPSecureSocketLayer", sll, false);

                Console.WriteLine("LDAP Username: ");
                Settings.RegistryWrite("LDAPUsername", ReadLineWithDefault(Settings.LDAPUsername), false);

                Console.WriteLine("LDAP Password: ");
                string Password = ReadLineWithDefault("", true);
                if (Password != string.Empty)
                    Settings.RegistryWrite("LDAPPassword", Password, true);

                Console.WriteLine("LDAP Version: ");
                Settings.RegistryWrite("LDAPVersion", ReadLineWithDefault(Settings.LDAPVersion), false);
                Console.WriteLine("LDAP Page Size: ");
                Settings.RegistryWrite("LDAPPageSize", ReadLineWithDefault(Settings.LDAPPageSize), false);
                   
                Console.WriteLine("LDAP Search DN: ");
                Settings.RegistryWrite("ldapDN", ReadLineWithDefault(Settings.LDAPDN), false);

                Console.WriteLine("LDAP Filter: ");
                Settings.RegistryWrite("ldapFilter", ReadLineWithDefault(Settings.LDAPFilter), false);
                Console.WriteLine("LDAP Search Scope ('Base', 'OneLevel' or 'Subtree'): ");
                Settings.RegistryWrite("LDAPSearchScope", ReadLineWithDefault(Settings.LDAPSearchScope.ToString()), false);
                Console.WriteLine("OU To Exclude (CSV): ");
                Settings.RegistryWrite("OUToExclude", ReadLineWithDefault(Settings.LDAPOUToExclude), false);
                Console.WriteLine("OU To Include (CSV): ");
                Settings.RegistryWrite("OUToInclude", ReadLineWithDefault(Settings.LDAPOUToInclude), false);
                Console.WriteLine("Disable Imported Users if they've been removed or disabled in Active Directory (default=false):");
                string disableRemoved = ReadLineWithDefault(Settings.DisableRemovedUsers.ToString());
                if (string.IsNullOrEmpty(disableRemoved))
                    disableRemoved = "false";
                Settings.RegistryWrite("DisableRemovedUsers", disableRemoved, false);

                

                Settings.ReadSettings(RegistrySubKey);

            }
            else
            {
                // Stored as one comma-separated value in the same shape as the prefill, for
                // example "08:00,18:00,15,60": window start, window end, in-window minutes and
                // out-of-window minutes.
                Console.WriteLine("Import Every (start time, end time, import period minutes, other import period): ");
                Settings.RegistryWrite("ImportRate", ReadLineWithDefault(Settings.StartTime.ToString(@"hh\:mm") + "," + Settings.EndTime.ToString(@"hh\:mm") + "," + Settings.SyncRate + "," + Settings.OtherSyncRate), false);
                Console.WriteLine("Please enter log file level (0 off, 1 low, 2 normal, 3 high): ");
                Settings.RegistryWrite("LogLevel", ReadLineWithDefault(Settings.LogLevel.ToString()), false);
                // Reloads the global values so ShowMenu and the timer logic see the new rate and
                // log level.
                Settings.ReadSettings(string.Empty);
            }
        }

        /// <summary>
        /// Allow a console to type input into a prefilled input field that can be edited. 
        /// </summary>
        private string ReadLineWithDefault(string defaultValue, bool Hideinput = false)
        {
            // SendKeys treats + ^ % ~ { } ( ) as special, so each is wrapped in braces to be typed
            // literally; braces are escaped first so the braces added for parentheses are not
            // escaped again. Example: "a+b(c)" becomes "a{+}b{(}c{)}".
            defaultValue = System.Text.RegularExpressions.Regex.Replace(defaultValue, @"[+^%~{}]", "{$0}");
            defaultValue = defaultValue.Replace("(", "{(}");
            defaultValue = defaultValue.Replace(")", "{)}");

            string input = "";

            // Hidden input ignores defaultValue and returns "" on a bare Enter, which the callers
            // read as "keep the current value".
            if (Hideinput)
            {
                input = GetPassword();

                if (input != "")
                    Console.WriteLine("");
            }
            else
            {
                // Types the default into the console's own input so that ReadLine starts with it
                // already filled in and editable; the user's edits or Enter decide the returned
                // text.
                SendKeys.SendWait(defaultValue);
                input = Console.ReadLine();
            }
            return input;
        }

        
        /// <summary>
        /// Reads keys until Enter without echoing them, shows one '*' per stored character, and
        /// returns the collected text.
        /// </summary>
        public string GetPassword()
        {
            List<char> inputStringReader = new List<char>();

            while (true)
            {
                // Passing true intercepts the key, so the real character never reaches the screen.
                var key = System.Console.ReadKey(true);
         
                if (key.Key == ConsoleKey.Enter)
                    break;

                // Backspace on an empty buffer does nothing; otherwise "\b \b" moves back, blanks
                // the star and moves back again.
                if (key.Key == ConsoleKey.Backspace)
                {
                    if (inputStringReader.Count > 0)
                    {
                        inputStringReader.RemoveAt(inputStringReader.Count - 1);
                        Console.Write("\b \b");
                    }
                }
                else
                {
                    // Any key other than Enter or Backspace is stored as its KeyChar, including
                    // keys such as arrows whose KeyChar is '\0'.
                    inputStringReader.Add(key.KeyChar);
                    System.Console.Write("*");
                }
            }

            string inputString = "";
            inputStringReader.ForEach(c => inputString += c);

            return inputString;
        }

        #region helper functions

        /// <summary>
        /// The database list is fetched from the configured URL, so it depends on the profile
        /// loaded at the time it is read.
        /// </summary>
        string DatabaseXmlFilePath
        {
            get
            {
                return Settings.SkyVisitorURL + "/Databases.xml";
            }
        }

        XDocument DatabaseXDoc
        {
            get
            {
                // XDocument.Load accepts a URI, and the document is fetched again on every read of
                // this property.
                return XDocument.Load(DatabaseXmlFilePath);
            }
        }

        IEnumerable<XElement> DatabaseElements
        {
            get
            {
                // Keeps only entries with non-blank DataSource, UserID and ePassword whose Enabled
                // parses as true. Boolean.Parse accepts "true" or "false" in any case and throws
                // on other text, and a missing child element makes .Value throw. The filters run
                // only when CheckDomain enumerates the result.
                return DatabaseXDoc.Descendants("Database")
                           .Where(x => !String.IsNullOrWhiteSpace(x.Element("DataSource").Value))
                           .Where(x => !String.IsNullOrWhiteSpace(x.Element("UserID").Value))
                           .Where(x => !String.IsNullOrWhiteSpace(x.Element("ePassword").Value))
                           .Where(x => Boolean.Parse(x.Element("Enabled").Value) == true);
            }
        }
        #endregion

        /// <summary>
        /// Returns the Entity Framework connection string for the first listed database that
        /// accepts a connection, once the configured login is confirmed there; it returns null on
        /// any failure. TestOnly sends the messages to the console instead of the log.
        /// </summary>
        protected string CheckDomain(bool TestOnly=false)
        {
            FenraFen.SimpleAES AES = new FenraFen.SimpleAES();
            // Lazy query: each password is decrypted only when the loop reaches its entry.
            var databaseElements = from a in DatabaseElements
                                   select new
                                   {
                                       DataSource = a.Element("DataSource").Value,
                                       UserID = a.Element("UserID").Value,
                                       Password = AES.DecryptString(a.Element("ePassword").Value)
                                   };
            string strConnectionString = string.Empty;

            // Entries are tried in document order, and the first one that connects to
            // Settings.Database is used.
            foreach (var databaseElement in databaseElements)
            {
                if (FenraFen.DatabasePicker.DatabaseHelper.TestConnection(databaseElement.DataSource, databaseElement.UserID, databaseElement.Password, Settings.Database))
                {
                    strConnectionString = string.Format(ConnectionStringFormat, databaseElement.DataSource, Settings.Database, databaseElement.UserID, databaseElement.Password);
                    if (TestOnly)
                        Console.WriteLine("Database connection successful");
                    else
                        Settings.LogMessage(3, "Database connection successful", System.Diagnostics.EventLogEntryType.Information);
                    break;
                }
                // Resetting after each failed entry keeps the empty check below true when no entry
                // connects.
                strConnectionString = null;
            }
            if (string.IsNullOrEmpty(strConnectionString))
            {
                if (TestOnly)
                    Console.WriteLine("Failed to locate SkyVisitor database");
                else
                    Settings.LogMessage(2, "Failed to locate SkyVisitor database", System.Diagnostics.EventLogEntryType.Information);
                return null;
            }

            // check login credentials
            using (BriroTo fox = new BriroTo(string.Format(EFConnectionStringFormat, strConnectionString)))
            {
                // The login is checked by comparing the hash of the configured password with the
                // stored value, together with the login name.
                string passwordHashed = FenraFen.Cryptography.MD5Helper.GetEncryptedString(Settings.SkyVisitorPassword);

                var user = fox.Users.Where(u => u.Login == Settings.SkyVisitorLogin).Where(u => u.Password == passwordHashed).FirstOrDefault();
                if (user == null)
                {
                    if (TestOnly)
                        Console.WriteLine("Username or password is incorrect");
                    else
                        Settings.LogMessage(2, "Username or password is incorrect", System.Diagnostics.EventLogEntryType.Information);
                    return null;
                }

                if (TestOnly)
                    Console.WriteLine("Login successful");
                else
                    Settings.LogMessage(2, "Login successful", System.Diagnostics.EventLogEntryType.Information);



                // load template user if configured
                if(Settings.SkyVisitorTemplate != string.Empty)
                {
                    // Template lookup joins first and last name with no space, so first "Front"
                    // and last "Desk" match the template "FrontDesk", and only enabled users
                    // qualify. The related collections are loaded eagerly because the context is
                    // disposed when the using block ends. With no template configured,
                    // TemplateUser keeps whatever value it had.
                    Settings.TemplateUser = fox.Users.Include(u => u.Emails).Include(u => u.PhoneNumbers).Include(u=>u.UserNationalities).Include(u => u.UserGroups).Include(u => u.UserLocations).Include(u => u.HostLocations).Include(u => u.SelfCheckinHostLocations).Include(u => u.HomeLocations).Where(u => u.FirstName + u.LastName == Settings.SkyVisitorTemplate && u.IsEnabled).FirstOrDefault();
                    if (Settings.TemplateUser == null)
                    {
                        if (TestOnly)
                            Console.WriteLine("New user template not found");
                        else
                            Settings.LogMessage(2, "New user template not found", System.Diagnostics.EventLogEntryType.Information);
                    }

                }

            }
           
            // The inner SQL string is rebuilt into the Entity Framework form, which
            // PerformLDAPSync passes to ImportData.
            return string.Format(EFConnectionStringFormat, strConnectionString);
        }

        /// <summary>
        /// Installs or uninstalls this executable as the service with the fixed name; it returns
        /// false only when an exception was logged, which makes ShowMenu pause.
        /// </summary>
        private bool ServiceInstaller(bool Install)
        {
            // Looked up by exact service name; null means it is not installed.
            ServiceController serviceController = ServiceController.GetServices().Where(s => s.ServiceName == "SkyVisitorLDAPImport").FirstOrDefault();
            try
            {
                string message;
                if (Install)
                {
                    
                    
                    if(serviceController !=null)
                    {
                        message = "This service has already been installed.";
                        if (Settings.RunAsService)
                        {
                            Settings.LogMessage(Settings.LogLevel, " - " + message, System.Diagnostics.EventLogEntryType.Information);
                        }
                        else
                        {
                            Console.WriteLine(" - " + message + " Press any key to continue.");
                            Console.ReadKey();
                        }
                    }
                    else
                    {
                        // InstallHelper runs the installers in this assembly, the same work as
                        // installutil, and it needs administrator rights, hence the message in the
                        // catch.
                        ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                        Console.WriteLine("The service has successfully installed. Press any key to continue.");
                        Console.ReadKey();
                    }
                    
                }
                else
                {
                    if(serviceController != null)
                    {
                        // "/u" in front of the assembly path makes InstallHelper uninstall.
                        ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                        Console.WriteLine("Press any key to continue.");
                        Console.ReadKey();
                    }
                    else
                    {
                        Console.WriteLine(" - The service is not currently installed. Press any key to continue.");
                        Console.ReadKey();
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                Settings.LogMessage(3, ex.Message + "\nFailed to install or uninstall the service. \nYou will need administrator rights to run this option", System.Diagnostics.EventLogEntryType.Error);
            }
            return false;

        }

        /// <summary>
        /// Returns the ServiceControllerStatus name, such as "Running" or "Stopped", which ShowMenu
        /// compares as text.
        /// </summary>
        public string ServiceStatus()
        {
            ServiceController serviceController = ServiceController.GetServices().Where(s => s.ServiceName == "SkyVisitorLDAPImport").FirstOrDefault();
            if (serviceController != null)
                return serviceController.Status.ToString();

            return "Not installed";
        }

        /// <summary>
        /// Starts or stops the installed service and waits for it to settle; it returns false when
        /// the service is missing or the call throws, and true in every other case, including
        /// pending states where no branch applies.
        /// </summary>
        public bool RunService(bool Start)
        {
            ServiceController serviceController = ServiceController.GetServices().Where(s => s.ServiceName == "SkyVisitorLDAPImport").FirstOrDefault();


            try
            {
                // Both null checks come first, so the Status reads below never happen without a
                // controller.
                if (Start && serviceController == null)
                {
                    Console.WriteLine(" - The service is not installed. Please install before trying to run the service.");
                    return false;
                }
                if(!Start && serviceController == null)
                {
                    Console.WriteLine(" - The service is not installed. You must install the service and run it before attempting to stop the service.");
                    return false;
                }

                // Status is read again for each check and not refreshed, so one call takes at most
                // one start or stop branch.
                if (Start && serviceController.Status == ServiceControllerStatus.Running)
                {
                    Console.WriteLine(" - The service is already running. Press any key to continue.");
                    Console.ReadKey();
                }
                if (Start && serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    serviceController.Start();
                    Settings.LogMessage(3, "Waiting for service to start", System.Diagnostics.EventLogEntryType.Information);
                    // WaitForStatus has no timeout here, so the console blocks until the service
                    // reaches the state.
                    serviceController.WaitForStatus(ServiceControllerStatus.Running);
                    Console.WriteLine("The service has started. Press any key to continue.");
                    Console.ReadKey();
                }
                if (!Start && serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    Console.WriteLine(" - The service is not running. Press any key to continue.");
                    Console.ReadKey();
                }
                if(!Start && serviceController.Status == ServiceControllerStatus.Running)
                {
                    serviceController.Stop();
                    Settings.LogMessage(3, "Waiting for service to stop", System.Diagnostics.EventLogEntryType.Information);
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
                    Console.WriteLine("The service has stopped. Press any key to continue");
                    Console.ReadKey();
                }
            }
            catch (Exception ex)
            {
                Settings.LogMessage(3, ex.Message + "\nFailed to start or stop the service\nYou will need administrator rights to run this option", System.Diagnostics.EventLogEntryType.Error);
                return false;
            }

            return true;
        }
    }
}

/*
 * Keeps a local SQL Server copy of each configured domain's cloud database in step by running a
 * timed sync loop. It also offers one-off actions to test the SQL login and to create, upgrade and
 * drop that local database. Start reads the registry settings, opens the request listener and arms
 * a timer; the timer handler syncs every domain in turn and then picks the next interval from the
 * daytime window. All methods share state through ServiceSettings.CentralSyncSetting:
 * GetCloudDatabase fills ActiveDomainDetails and CloudConnectionString, which CreateDatabase,
 * PerformUpgrade and PerformSync then read, so it must run first for the domain in hand. The local
 * database name comes from the SqlDatabase template with its [VERSION] and [DOMAIN] tokens filled
 * in, and the stored LocalDatabaseVersion and SyncVersion settings decide whether that database is
 * upgraded or rebuilt before the data sync.
 */
using System.Data.EntityClient;
using System.Data.SqlClient;
using Fox.ORM;
using FoxGeneric.Classes;
using TorviDex;
using Microsoft.Synchronization.Data;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using FenraFen;
using FenraFen.Cryptography;
using IxvaVio.Classes;


namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// One instance owns the timer and the log. Start must run before ForceSync, Stop or any method
    /// that logs, because Log and _eventTimer are only assigned there.
    /// </summary>
    public class CentralSync
    {
        /// <summary>
        /// Assigned in Start from the LogLevel setting. The methods here write through it without a
        /// null check, so it must be set before any of them runs.
        /// </summary>
        public Logging Log;
        /// <summary>
        /// Drives the sync loop. OnTimedEvent turns it off while it works and back on in its
        /// finally block, so the timer never starts a second sync while one is running, and each
        /// new Interval counts from the end of the previous sync.
        /// </summary>
        private System.Timers.Timer _eventTimer;
               

        #region Properties

        /// <summary>
        /// Reads whatever entity connection string GetCloudDatabase last stored and returns only
        /// its inner SQL Server part, so it always refers to the most recently looked-up domain.
        /// </summary>
        private string CloudSQLConnectionString
        {
            get
            {   //Entity connection string
                EntityConnectionStringBuilder csb = new EntityConnectionStringBuilder(ServiceSettings.CentralSyncSetting.CloudConnectionString);
                return csb.ProviderConnectionString;
            }
        }

        /// <summary>
        /// Holds the result text from the sync manager, "Sync Aborted", or an exception message,
        /// all written by PerformSync.
        /// </summary>
        public string LastSyncResult 
        {
            get 
            {
                return ServiceSettings.CentralSyncSetting.LastSyncResult;
            }
        }

        /// <summary>
        /// Written only after PerformDataSync returns without throwing, so failed or aborted syncs
        /// leave the previous time in place.
        /// </summary>
        public DateTime? LastSyncTime
        {
            get { return ServiceSettings.CentralSyncSetting.LastSyncTime; }
        }

        /// <summary>
        /// Scheduled time of the next timer run, kept in step with the timer interval by Start,
        /// ForceSync and OnTimedEvent.
        /// </summary>
        public DateTime? NextSyncTime
        {
            get { return ServiceSettings.CentralSyncSetting.NextSyncTime; }
        }
        #endregion

        #region Public and Private Methods
        //Force a sync in seconds from now
        public int ForceSync 
        {
            // The value is in seconds from now. It only ever moves the next sync earlier: with a
            // sync due in 600 seconds, a value of 60 restarts the timer for 60 seconds, while 900
            // leaves the schedule unchanged.
            set 
            {
                // When no next time is recorded, any value is accepted.
                if (ServiceSettings.CentralSyncSetting.NextSyncTime == null || (DateTime.Now.AddSeconds(value) < (DateTime)ServiceSettings.CentralSyncSetting.NextSyncTime) ) 
                {
                    ServiceSettings.CentralSyncSetting.NextSyncTime = DateTime.Now.AddSeconds(value);
                    // The timer is stopped before the new interval is set and then started again,
                    // so the countdown begins now with the new length. The interval is in
                    // milliseconds, hence the factor of 1000.
                    _eventTimer.Enabled = false;
                    _eventTimer.Interval = value * 1000;
                    _eventTimer.Enabled = true;
                    Log.LogMessage(3, "Forced sync in " + value.ToString() + " seconds", EventLogEntryType.Information);
                }
            }
        }
        

        /// <summary>
        /// Timer callback, run on a thread-pool thread. It syncs each domain in the comma-separated
        /// Domains setting and then chooses the next interval from the time of day. It falls back
        /// to a 10 second retry if anything throws that PerformSync does not catch itself.
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {            
            // Disable the timer so that no new events are generated while we process the current event                
            _eventTimer.Enabled = false;

            try
            {
                // Do the actual sync
                #region Perform a Sync

                foreach (string domain in ServiceSettings.CentralSyncSetting.Domains.Split(','))
                {
                    // Each entry is trimmed, so "a, b" syncs "a" and "b". An empty entry, such as
                    // one left by a trailing comma, is still passed on as an empty domain.
                    Log.LogMessage(2, "Syncing Database " + domain.Trim(), EventLogEntryType.Information);
                    // A fresh list is built per domain because PerformSync may clear and refill
                    // the list it receives when it rebuilds the database. Results are not checked
                    // here, so one failed domain does not stop the others; each outcome is left in
                    // LastSyncResult.
                    PerformSync(domain.Trim(), new List<SyncType> { SyncType.MemberItems, SyncType.SchedulesAvailaility, SyncType.Lookups, SyncType.LocalBookings }, SyncProcesses.Download | SyncProcesses.Upload, true);
                }
                
                #endregion

                // Calculate the time of the next sync, and update the timer stuff 
                #region Determine next sync time
                
                int SyncRate = 30;
                

                //Sync Rate for Start Time to End Time
                if (TimeSpan.Compare(DateTime.Now.TimeOfDay, ServiceSettings.CentralSyncSetting.StartTime) >= 0 && TimeSpan.Compare(DateTime.Now.TimeOfDay, ServiceSettings.CentralSyncSetting.EndTime) <= 0)
                    SyncRate = ServiceSettings.CentralSyncSetting.SyncRate;
                else
                {
                    // Outside the StartTime to EndTime window, which is inclusive at both ends and
                    // never matches if StartTime is after EndTime, a zero OtherSyncRate means
                    // waiting until the next StartTime instead of polling. ReadSettings raises
                    // OtherSyncRate below 30 to 30 unless parsing the SyncRate value throws first.
                    if (ServiceSettings.CentralSyncSetting.OtherSyncRate == 0) //Use start time for sync if other sync rate is 0
                    {
                        // Gives the seconds until the next StartTime. At 18:30 with a 07:00 start
                        // the difference is -41400 seconds, which is below 1, so one day (86400)
                        // is added, giving 45000 seconds, or 12.5 hours.
                        SyncRate = (int)(ServiceSettings.CentralSyncSetting.StartTime - DateTime.Now.TimeOfDay).TotalSeconds;
                        if (SyncRate < 1)
                            SyncRate += (int)TimeSpan.FromDays(1).TotalSeconds;
                    }
                    else
                        SyncRate = ServiceSettings.CentralSyncSetting.OtherSyncRate;
                }

                // The new interval is applied while the timer is still disabled. The finally block
                // re-enables it, so the wait counts from the end of this sync.
                Log.LogMessage(1, "Completed. Next sync in " + SyncRate + " seconds", EventLogEntryType.Information);
                _eventTimer.Interval = SyncRate * 1000; //Convert seconds to milliseconds
                ServiceSettings.CentralSyncSetting.NextSyncTime = DateTime.Now.AddSeconds(SyncRate); //Get the time of the next sync

                #endregion
            }
            catch (Exception ex)
            {
                // Primitive error handling... most exceptions gets lost on the threads
                Log.LogMessage(1, ex.Message, EventLogEntryType.Error);
                // Any failure retries in 10 seconds whatever the configured rates are, and
                // NextSyncTime is moved to match so the status properties agree with the timer.
                _eventTimer.Interval = 10000; //Retry after 10 seconds on error
                ServiceSettings.CentralSyncSetting.NextSyncTime = DateTime.Now.AddSeconds(10);
            }
            finally
            {
                // Enable the timer to generate a new event
                _eventTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the server, login and password settings in that order and logs only the first one
        /// found empty. It then tries to open a connection to master with them and returns true
        /// only when the open succeeds. It clears and writes to the console before starting.
        /// </summary>
        public bool TestSQLConnection()
        {
            Console.Clear();
            Console.WriteLine();
                        
            // Only an empty string counts as missing here; a null value is not equal to
            // string.Empty and passes these checks.
            if (ServiceSettings.CentralSyncSetting.SqlServer == string.Empty)
                Log.LogMessage(2, "Missing SQL Server", EventLogEntryType.Error);
            else if (ServiceSettings.CentralSyncSetting.SqlLogin == string.Empty)
                Log.LogMessage(2, "Missing SQL Server Login", EventLogEntryType.Error);
            else if (ServiceSettings.CentralSyncSetting.SqlPassword == string.Empty)
                Log.LogMessage(2, "Missing SQL Server Password", EventLogEntryType.Error);
            else
            {
                Log.LogMessage(3, "Testing SQL Connection... Please Wait", EventLogEntryType.Information);

                SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder();
                connection.Add("Data Source", ServiceSettings.CentralSyncSetting.SqlServer);
                connection.Add("User ID", ServiceSettings.CentralSyncSetting.SqlLogin);
                connection.Add("Password", ServiceSettings.CentralSyncSetting.SqlPassword);
                // Connecting to master tests the server and credentials without needing any domain
                // database to exist.
                connection.Add("Initial Catalog", "master");

                try
                {    //Test the connection
                    // The using block still closes the connection on the early return of true.
                    using (SqlConnection conn = new SqlConnection(connection.ConnectionString))
                    {   //Open the connection
                        conn.Open();
                        Log.LogMessage(3, "Connection Successful.", EventLogEntryType.Information); //Advise the user of the successful connection
                        return true;
                    }
                }
                catch (Exception Ex)
                {
                       Log.LogMessage(2, "Connection Failed.\n" + Ex.Message, EventLogEntryType.Error); //Advise the user of the failed connection
                }
            }
            return false;
        }

        /// <summary>
        /// Builds new DomainDetails from Domain and the SkyVisitorURL setting and stores them in
        /// ActiveDomainDetails before checking them, so later reads see this domain even when the
        /// method returns false. It returns true only for a domain that exists, is provisioned and
        /// reports database version 1.2, after storing its entity connection string in
        /// CloudConnectionString. Any exception is logged as a login-service problem and returns
        /// false.
        /// </summary>
        public bool GetCloudDatabase(string Domain)
        {
            try
            {   //Assign a new domain details
                ServiceSettings.CentralSyncSetting.ActiveDomainDetails = new DomainDetails(Domain, new System.Collections.Specialized.StringCollection { ServiceSettings.CentralSyncSetting.SkyVisitorURL }, false);

                //Check that the domian exists
                if (ServiceSettings.CentralSyncSetting.ActiveDomainDetails.DomainExists == false)
                {
                    Log.LogMessage(2, "The domain " + Domain + " was not found.", EventLogEntryType.Error);
                    return false;
                }

                //Check that user is Provisioned to use the Offline Database
                if (ServiceSettings.CentralSyncSetting.ActiveDomainDetails.IsProvisioned == false)
                {
                    Log.LogMessage(2, "Your portfolio is not configured to support offline mode.\n\nPlease contact support if you wish to know more about this feature", EventLogEntryType.Error);
                    return false;
                }

                //Check if Detail version matches the SkyVisitor version
                if (ServiceSettings.CentralSyncSetting.ActiveDomainDetails.DatabaseVersion.Major != 1 || ServiceSettings.CentralSyncSetting.ActiveDomainDetails.DatabaseVersion.Minor != 2)
                {
                    // Reached when the domain's database major or minor version is not exactly
                    // 1.2, the same version written into the [VERSION] token and used by the
                    // change script set in PerformUpgrade. Build and revision are not compared.
                    Log.LogMessage(2, "Your application is not the correct version for this domain.\n\nThis Domain: v"
                        + ServiceSettings.CentralSyncSetting.ActiveDomainDetails.DatabaseVersion.ToString()
                        , EventLogEntryType.Error);
                    return false;
                }

                ServiceSettings.CentralSyncSetting.CloudConnectionString = (string.Format(@"metadata=res://*/;provider=System.Data.SqlClient;provider connection string=""{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True"""
                    , ServiceSettings.CentralSyncSetting.ActiveDomainDetails.ConnectionString));

                return true;
            }
            catch (Exception)
            {
                Log.LogMessage(2, "There was a problem connecting to the login service, please ensure that you are otherwise able to access the website and if the problem persists please contact support", EventLogEntryType.Error);
                return false;
            }           
        }

        /// <summary>
        /// Takes a login of the form domain.user and checks the user against the cloud Users table.
        /// When the user is enabled, not a template, not banned and passes HasPermission for
        /// OfflineData and OfflineDataCentral, it creates and provisions the local database and
        /// runs a provisioning sync. Every failure is logged and returns false.
        /// </summary>
        public bool CreateCentralDatabase(string DomainUserName, string Password)
        {
            //Get the domain from the user name
            if (DomainUserName.IndexOf(".") < 0)
            {
                Log.LogMessage(2, "Invalid Login", EventLogEntryType.Error);
                return false;  
            }

            // The domain is the text before the first dot and the login is the text after it, so
            // "north.clerk.two" gives domain "north" and login "clerk.two".
            string Domain = DomainUserName.Substring(0, DomainUserName.IndexOf("."));

            //Get the durrent provision version from the domain
            if (GetCloudDatabase(Domain) == false)
                return false;

            //Validate the login
            using (BriroTo userEntities = new BriroTo(ServiceSettings.CentralSyncSetting.CloudConnectionString))
            {
                string loginName = DomainUserName.Substring(DomainUserName.IndexOf(".") + 1);
                // The typed password is hashed with MD5Helper and compared with the stored value,
                // so Users.Password must hold the same hashed form.
                string password = FenraFen.Cryptography.MD5Helper.GetEncryptedString(Password);

                
                // SingleOrDefault returns null when nothing matches and throws when more than one
                // enabled non-template user has the same login and hash. This method does not
                // catch that exception.
                User fUser = userEntities.Users
                        .Where(u => u.IsEnabled)
                        .Where(u => u.IsTemplate == null || u.IsTemplate == false)
                        .Where(u => u.Login == loginName)
                        .Where(u => u.Password == password)
                        .SingleOrDefault();

                if (fUser != null)
                {
                    // Both the permission check and IsBanned must pass; otherwise the user gets
                    // the permission message, even when only the ban applies.
                    if (fUser.HasPermission(new List<UserPermissions> { UserPermissions.OfflineData, UserPermissions.OfflineDataCentral }) && fUser.IsBanned == false)
                    {
                        Log.LogMessage(2, "Creating central database", EventLogEntryType.Information);

                        //Create the database
                        if (CreateDatabase(CloudSQLConnectionString))
                        {
                            Log.LogMessage(2, "Central database creation successful", EventLogEntryType.Information);

                            // The provisioning sync passes false for CheckLocalSyncVersion, so
                            // PerformSync will not drop and rebuild the database just created if
                            // its SyncVersion setting differs from the domain's.
                            Log.LogMessage(2, "Syncing tables", EventLogEntryType.Information);

                            //Sync the database
                            return PerformSync(Domain, new List<SyncType> { SyncType.Members, SyncType.MemberItems, SyncType.Lookups, SyncType.LocalBookings }, SyncProcesses.Provision, false);
                        }
                        else
                            Log.LogMessage(2, "Failed to create central database", EventLogEntryType.Error);
                    }
                    else
                        Log.LogMessage(2, "You do not have the required permission to access this application.\n Please contact your system administrator to be given access", EventLogEntryType.Error);
                }
                else
                    Log.LogMessage(2, "The username or password is incorrect. Please check and try again", EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// Builds the local database name from the SqlDatabase template and creates that database
        /// from the model if it is missing. It then adds indexes, constraints and the
        /// LocalDatabaseVersion row, upgrades it, and finally provisions it for sync against
        /// ConnectionString, the plain cloud SQL string. It returns false without changes when the
        /// database already exists. Failures after creation are swallowed, and provisioning still
        /// runs.
        /// </summary>
        private bool CreateDatabase(string ConnectionString)
        {
            SqlConnectionStringBuilder cloud = new SqlConnectionStringBuilder(ConnectionString);
            //replace [VERSION] token in SchemaBuilder
            string sDatabase = ServiceSettings.CentralSyncSetting.SqlDatabase;
            // The search runs on an upper-cased copy, so the token matches in any case, and only
            // its first occurrence is replaced. A template "Central_[version]_[DOMAIN]" becomes
            // "Central_1.2_NORTH" when the cloud catalog is "north".
            int position = sDatabase.ToUpper().IndexOf("[VERSION]");
            if (position >= 0)
            {
                sDatabase = sDatabase.Remove(position, 9);
                sDatabase = sDatabase.Insert(position, "1.2");
            }
            //replace [DOMAIN] token in SchemaBuilder
            position = sDatabase.ToUpper().IndexOf("[DOMAIN]");
            if (position >= 0)
            {
                sDatabase = sDatabase.Remove(position, 8);
                // Here the domain part comes from the cloud Initial Catalog, upper-cased.
                // PerformSync and DeleteCentralDatabase fill the same token from their domain
                // argument, so they address this database only when both give the same upper-cased
                // text.
                sDatabase = sDatabase.Insert(position, cloud["Initial Catalog"].ToString().ToUpper());
            }
            //build the destination connection
            SqlConnectionStringBuilder destination = new SqlConnectionStringBuilder(string.Format("Data Source={0};Integrated Security=false;Initial Catalog={1};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True",
                ServiceSettings.CentralSyncSetting.SqlServer,
                sDatabase));
            // Credentials go through the builder rather than the format string, so a login or
            // password containing ; or = is quoted properly in the final string.
            destination.Add("User ID", ServiceSettings.CentralSyncSetting.SqlLogin);
            destination.Add("Password", ServiceSettings.CentralSyncSetting.SqlPassword);          

            //Get the metadata
            EntityConnectionStringBuilder csb = new EntityConnectionStringBuilder();
            csb.Provider = "System.Data.SqlClient";
            csb.ProviderConnectionString = destination.ConnectionString;
            csb.Metadata = "res://*/";

            using (BriroTo db = new BriroTo(csb.ConnectionString))
            {
                //Create the database if it doesnt exist
                if (!db.DatabaseExists())
                {
                    // This builds tables from the model only. The indexes, constraints and version
                    // row below are added with plain SQL over a separate connection.
                    db.CreateDatabase();

                    try
                    {
                        //Open the connection
                        using (SqlConnection conn = new SqlConnection(destination.ConnectionString))
                        {
                            conn.Open();

                            //Create the indexes and constraints
                            try
                            {
                                // Queries run in order, and the first failure abandons the
                                // remaining index queries. The catch still lets the constraints
                                // and the version row be attempted, each group in its own try.
                                foreach (string query in CreateIndexesQuery.Queries)
                                {
                                    SqlCommand cmd = new SqlCommand(query, conn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch (Exception)
                            {
                                // this alter does bring a database schema update, but still continue if it fails
                            }

                            try
                            {
                                foreach (string query in CreateIndexesQuery.Constraints)
                                {
                                    SqlCommand cmd = new SqlCommand(query, conn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch
                            {
                                // this alter does bring a database schema update, but still continue if it fails
                            }

                            try
                            {
                                // Seeds LocalDatabaseVersion with MinDatabaseVersion, which
                                // PerformUpgrade reads next. Its embedded scripts are limited to
                                // versions above the stored one and at most MinDatabaseVersion, so
                                // a new database skips them and receives only cloud scripts up to
                                // the domain's ProvisionVersion.
                                using (SqlCommand cmd = new SqlCommand("INSERT INTO DatabaseSetting(Setting, Value) VALUES(@setting, @value)", conn))
                                {
                                    cmd.Parameters.AddWithValue("@setting", DatabaseSettings.LocalDatabaseVersion.ToString());
                                    cmd.Parameters.AddWithValue("@value", SettingsManager.MinDatabaseVersion.ToString());
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch
                            {
                                // this alter does bring a database schema update, but still continue if it fails
                            }

                            //Run Upgrade
                            PerformUpgrade(csb.ConnectionString);
                        }
                    }
                    catch
                    {
                        // still no need to stop
                    }
                }
                else
                {  //we already have a database message and break out
                    // An existing database is left untouched and is not provisioned again.
                    // PerformSync's rebuild path calls DeleteCentralDatabase before coming here.
                    Log.LogMessage(2, "Database already exsits", EventLogEntryType.Error);
                    return false;
                }
            }
            //Provision the database
            Log.LogMessage(3, "Provisioning central database", EventLogEntryType.Information);
            // Provisioning runs even when the index, constraint or upgrade steps above failed
            // silently. Both connections are created here and passed to ProvisionClient unopened.
            DbSyncManager.ProvisionClient(new SqlConnection(destination.ConnectionString), new SqlConnection(ConnectionString));
            
            return true;
        }

        /// <summary>
        /// Wraps a logging callback in Progress&lt;T&gt;. Each report logs the table name split
        /// from camel case with a space, as "Selecting" during the SelectingChanges stage and as
        /// "Applying Changes" for every other stage.
        /// </summary>
        private Progress<DbSyncProgressEventArgs> CreateSyncProgressObject()
        {
            // Progress<T> posts each report to the synchronization context captured at
            // construction, or to the thread pool when there is none. Lines can therefore be
            // logged out of order or shortly after the sync has returned.
            Progress<DbSyncProgressEventArgs> progress = new Progress<DbSyncProgressEventArgs>(args =>
            {

                if (args.Stage == DbSyncStage.SelectingChanges)
                {
                    Log.LogMessage(3, "Selecting " + ConvertEx.FromCamelCase(args.TableProgress.TableName, " "), EventLogEntryType.Information);                    
                }
                else
                {
                    Log.LogMessage(3, "Applying Changes " + ConvertEx.FromCamelCase(args.TableProgress.TableName, " "), EventLogEntryType.Information);                    
                }
                
            });
            return progress;
        }
        #region -------------------------------------------------------------------------------  
        /// <summary>
        /// Brings the database at LocalConnectionString up to date in two passes. The first pass
        /// runs the embedded "1_2.Local" change scripts above the stored LocalDatabaseVersion up to
        /// MinDatabaseVersion; the second runs cloud UpdateScripts for local databases up to the
        /// domain's ProvisionVersion. The stored version is written after every script, so a
        /// failure leaves it at the last script that succeeded and the next call resumes there. Any
        /// exception in either pass returns false. GetCloudDatabase must already have set
        /// ActiveDomainDetails and CloudConnectionString.
        /// </summary>
        public bool PerformUpgrade(string LocalConnectionString)
        {            
           Log.LogMessage(2, "Upgrading database", EventLogEntryType.Information);
            ChangeScriptsHelper csh = new ChangeScriptsHelper("1_2.Local");
            using (BriroTo localentities = new BriroTo(LocalConnectionString))
            {   // CHECK LOCAL DATABASE VERSION LOWER THAN
                string setting = DatabaseSettings.LocalDatabaseVersion.ToString();
                DatabaseSetting currentVersion = localentities.DatabaseSettings
                    .Where(row => row.Setting == setting)
                    .FirstOrDefault();
                // newVersion tracks the highest embedded version applied and decides where the
                // cloud pass starts.
                Version newVersion = Version.Parse(currentVersion.Value);

                // Versions compare part by part, so with a stored 1.2.3 and a minimum of 1.2.5,
                // scripts 1.2.4 and 1.2.5 run in that order.
                IOrderedEnumerable<ChangeScript> scripts =
                     from cs in csh.ChangeScripts
                     where cs.Version > Version.Parse(currentVersion.Value) && cs.Version <= SettingsManager.MinDatabaseVersion
                     orderby cs.Version
                     select cs;

                EntityConnectionStringBuilder csb = new EntityConnectionStringBuilder(LocalConnectionString);
                try
                {
                                                                       
                    // Each script first pauses two seconds, then runs on a new connection that is
                    // opened and closed around each command.
                    foreach (ChangeScript script in scripts)
                    {
                        //Give some time to the database to be in a proper state after compacting
                        System.Threading.Thread.Sleep(2000);
                        using (SqlConnection conn = new SqlConnection(csb.ProviderConnectionString))
                        {
                            SqlCommand command = new SqlCommand(script.Script, conn);
                            command.Connection.Open();
                            command.ExecuteNonQuery();
                            command.Connection.Close();
                            //new setting value
                            command = new SqlCommand("UPDATE DatabaseSetting SET Value = @value WHERE Setting = @setting", conn);
                            // MajorMinorBuildString is what gets stored, so the next call parses
                            // it back with Version.Parse and starts after this script.
                            command.Parameters.AddWithValue("@value", script.MajorMinorBuildString);
                            command.Parameters.AddWithValue("@setting", setting);
                            command.Connection.Open();
                            command.ExecuteNonQuery();
                            command.Connection.Close();
                            Log.LogMessage(3, "Applied embedded update " + script.Version, EventLogEntryType.Information);
                            newVersion = script.Version;
                        }
                    }

                    // The cloud pass runs only when the domain is provisioned beyond the version
                    // the embedded scripts reached.
                    if (ServiceSettings.CentralSyncSetting.ActiveDomainDetails.ProvisionVersion > newVersion)
                    {   //We need to see if there were more updates
                        using (BriroTo entities = new BriroTo(ServiceSettings.CentralSyncSetting.CloudConnectionString))
                        {
                            // Cloud scripts are numbered by build alone. With newVersion 1.2.12
                            // and ProvisionVersion 1.2.15, local-type scripts 13, 14 and 15 run in
                            // order, and the stored version becomes 1.2.13, 1.2.14 and then
                            // 1.2.15, using ProvisionVersion's major and minor.
                            List<UpdateScript> scripts2 = entities.UpdateScripts
                                .Where(cs => cs.Version > newVersion.Build)
                                .Where(cs => cs.Version <= ServiceSettings.CentralSyncSetting.ActiveDomainDetails.ProvisionVersion.Build)
                                .Where(cs => cs.DatabaseType == (int)DatabaseTypes.Local)
                                .OrderBy(cs => cs.Version)
                                .ToList();

                            using (SqlConnection conn = new SqlConnection(csb.ProviderConnectionString))
                            {
                                foreach (UpdateScript script in scripts2)
                                {
                                    //do the update
                                    SqlCommand command = new SqlCommand(script.Script, conn);
                                    command.Connection.Open();
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                    //new setting value
                                    command = new SqlCommand("update DatabaseSetting set Value = @value where Setting = @setting", conn);
                                    command.Parameters.AddWithValue("@value", string.Format("{0}.{1}.{2}"
                                        , ServiceSettings.CentralSyncSetting.ActiveDomainDetails.ProvisionVersion.Major, ServiceSettings.CentralSyncSetting.ActiveDomainDetails.ProvisionVersion.Minor, script.Version));
                                    command.Parameters.AddWithValue("@setting", DatabaseSettings.LocalDatabaseVersion.ToString());
                                    command.Connection.Open();
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                    Log.LogMessage(3, "Applied cloud update " + script.Version, EventLogEntryType.Information);
                                }
                            }
                        }
                    }
                    return true;
                }
                catch
                {   // ignore, continue with local import
                    // Returning false leaves the database at whatever version the last successful
                    // script stored.
                    return false;
                }
            }
            
        }

        #endregion -------------------------------------------------------------------------------------------------


        /// <summary>
        /// Drops the local database for Domain on the configured server, asking for the domain on
        /// the console when none is given. It logs the message and returns false if any step
        /// throws, including when the database does not exist.
        /// </summary>
        public bool DeleteCentralDatabase(string Domain = "")
        {
            try
            {
                if (Domain == string.Empty)
                {            //Get the domain
                    Console.Clear();
                    Console.WriteLine();
                    Console.WriteLine("SkyVisitor Domain: ");
                    // Input such as "north.clerk" is cut at the first dot to "north", the same
                    // split CreateCentralDatabase uses. At end of input ReadLine returns null, the
                    // next call throws, and the catch turns that into false.
                    Domain = Console.ReadLine();

                    //Strip the name from the username
                    if (Domain.IndexOf(".") >= 0)
                        Domain = Domain.Substring(0, Domain.IndexOf("."));
                }

                //replace [VERSION] token in SchemaBuilder
                string sDatabase = ServiceSettings.CentralSyncSetting.SqlDatabase;
                int position = sDatabase.ToUpper().IndexOf("[VERSION]");
                if (position >= 0)
                {
                    sDatabase = sDatabase.Remove(position, 9);
                    sDatabase = sDatabase.Insert(position, "1.2");
                }
                //replace [DOMAIN] token in SchemaBuilder
                position = sDatabase.ToUpper().IndexOf("[DOMAIN]");
                if (position >= 0)
                {
                    sDatabase = sDatabase.Remove(position, 8);
                    // Here the domain argument fills the token, not the cloud catalog name that
                    // CreateDatabase uses.
                    sDatabase = sDatabase.Insert(position, Domain.ToUpper());
                }

                Log.LogMessage(2, "Deleting database " + sDatabase, EventLogEntryType.Information);
                //Build the connection
                SqlConnectionStringBuilder connectionstring = new SqlConnectionStringBuilder(string.Format("Data Source={0};Integrated Security=false;Initial Catalog={1};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True",
                    ServiceSettings.CentralSyncSetting.SqlServer,
                    "master"));
                connectionstring.Add("User ID", ServiceSettings.CentralSyncSetting.SqlLogin);
                connectionstring.Add("Password", ServiceSettings.CentralSyncSetting.SqlPassword);

                //Delete the database
                using (SqlConnection conn = new SqlConnection(connectionstring.ConnectionString))
                {   //Open the connection
                    // The drop is issued from master because a database cannot be dropped by a
                    // session that is using it.
                    conn.Open();

                    //Build the string to remove the database
                    string quotedDatabase = sDatabase.Replace("]", "]]");
                    // Doubling ] keeps the name valid inside square-bracket quoting. SINGLE_USER
                    // WITH ROLLBACK IMMEDIATE ends other sessions and rolls back their open work,
                    // so they do not block the DROP.
                    string removeDBString = "ALTER DATABASE [" + quotedDatabase + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE [" + quotedDatabase + "]";
                    SqlCommand cmd = new SqlCommand(removeDBString, conn);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Log.LogMessage(2, "Failed to delete database " + Ex.Message, EventLogEntryType.Error); //Advise the user of the failed connection
                return false;
            }
        }

        /// <summary>
        /// Syncs one domain in four steps. It looks up the domain's cloud details and builds the
        /// local connection from the template. It rebuilds the local database when
        /// CheckLocalSyncVersion is set and the stored SyncVersion differs from the domain's
        /// LocalSyncVersion, and upgrades it when LocalDatabaseVersion is behind. It then runs
        /// PerformDataSync for SyncTypes and SyncProcess. Sync failures are logged and return
        /// false; other errors only set LastSyncResult, preferring the inner exception's message.
        /// </summary>
        public bool PerformSync(string Domain, List<SyncType> SyncTypes, SyncProcesses SyncProcess, bool CheckLocalSyncVersion = true)
        {
            #region Build connections
            //Get the domains details
            if (GetCloudDatabase(Domain) == false)
                return true;

            //replace [VERSION] token in SchemaBuilder
            string sDatabase = ServiceSettings.CentralSyncSetting.SqlDatabase;
            int position = sDatabase.ToUpper().IndexOf("[VERSION]");
            if (position >= 0)
            {
                sDatabase = sDatabase.Remove(position, 9);
                sDatabase = sDatabase.Insert(position, "1.2");
            }
            //replace [DOMAIN] token in SchemaBuilder
            position = sDatabase.ToUpper().IndexOf("[DOMAIN]");
            if (position >= 0)
            {
                sDatabase = sDatabase.Remove(position, 8);
                sDatabase = sDatabase.Insert(position, Domain.ToUpper());
            }

            //Build the connection
            SqlConnectionStringBuilder connectionstring = new SqlConnectionStringBuilder(string.Format("Data Source={0};Integrated Security=false;Initial Catalog={1};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True",
                ServiceSettings.CentralSyncSetting.SqlServer,
                sDatabase));
            connectionstring.Add("User ID", ServiceSettings.CentralSyncSetting.SqlLogin);
            connectionstring.Add("Password", ServiceSettings.CentralSyncSetting.SqlPassword);

            //Get the metadata
            EntityConnectionStringBuilder csb = new EntityConnectionStringBuilder();
            csb.Provider = "System.Data.SqlClient";
            csb.ProviderConnectionString = connectionstring.ConnectionString;
            csb.Metadata = "res://*/";
            #endregion
            

            try
            {
                //Get the database's version number
                string SettingName = DatabaseSettings.SyncVersion.ToString();
                // A missing SyncVersion row counts as version 0, so any domain whose
                // LocalSyncVersion is not 0 triggers a rebuild.
                int dbSyncVersion = 0;
                using (BriroTo entities = new BriroTo(csb.ConnectionString))
                {
                    if (entities.DatabaseExists() == false)
                    {
                        Log.LogMessage(2, "Central database " + sDatabase + " not found", EventLogEntryType.Error);
                        return false;
                    }
                    // int.Parse throws on a non-numeric value; the outer catch then records the
                    // message and returns false.
                    DatabaseSetting dbSetting = entities.DatabaseSettings.FirstOrDefault(row => row.Setting == SettingName);
                    if (dbSetting != null)
                        dbSyncVersion = int.Parse(dbSetting.Value);
                }

                #region Delete and rebuild the database if version is different
                if (CheckLocalSyncVersion && ServiceSettings.CentralSyncSetting.ActiveDomainDetails != null)
                {
                    // For example, a stored SyncVersion of 3 against a domain LocalSyncVersion of
                    // 4 drops and recreates the database. The delete result is not checked. If the
                    // old database is still there, CreateDatabase returns false, and the method
                    // goes on with the original list.
                    if (ServiceSettings.CentralSyncSetting.ActiveDomainDetails.DomainExists && ServiceSettings.CentralSyncSetting.ActiveDomainDetails.LocalSyncVersion != dbSyncVersion)
                    {
                        //Delete the central database
                        DeleteCentralDatabase(Domain);

                        Log.LogMessage(2, "Creating central database", EventLogEntryType.Information);
                        if (CreateDatabase(CloudSQLConnectionString))
                        {
                            Log.LogMessage(2, "Central database creation successful", EventLogEntryType.Information);
                            Log.LogMessage(2, "Syncing tables", EventLogEntryType.Information);

                            // The caller's list is cleared and refilled in place, so a rebuilt
                            // database always gets this full set whatever was asked for. A caller
                            // that needs its list unchanged must pass a copy.
                            SyncTypes.Clear();
                            SyncTypes.Add(SyncType.Members);
                            SyncTypes.Add(SyncType.MemberItems);
                            SyncTypes.Add(SyncType.Lookups);
                            SyncTypes.Add(SyncType.LocalBookings);
                        }
                        else
                            Log.LogMessage(2, "Failed to create central database", EventLogEntryType.Error);
                    }
                }
                #endregion

                #region Upgrade the database to latest version

                /// New upgrade check
                /// As version is not increased if there were no major db changes we 
                /// can check if a local upgrade is not performed, regardless of provision version 
                /// as it is checked when a new install is created
                using (BriroTo entities = new BriroTo(csb.ConnectionString))
                {
                    // This check runs after any rebuild, so it sees the newly created database.
                    if (entities.DatabaseExists())
                    {
                        SettingName = DatabaseSettings.LocalDatabaseVersion.ToString();
                        DatabaseSetting dbSetting = entities.DatabaseSettings.FirstOrDefault(row => row.Setting == SettingName);
                        if (dbSetting != null)
                        {
                            // An upgrade runs when the stored version is below either the
                            // application minimum or the domain's provision version.
                            // PerformUpgrade's result is not checked, and the sync proceeds either
                            // way.
                            if (Version.Parse(dbSetting.Value) < SettingsManager.MinDatabaseVersion
                                || Version.Parse(dbSetting.Value) < ServiceSettings.CentralSyncSetting.ActiveDomainDetails.ProvisionVersion)
                            {
                                PerformUpgrade(csb.ConnectionString);
                            }
                        }
                    }
                }
                #endregion

                // Starts a sync log on the local database, tagged with this process id.
                // SyncLogging.Save in the finally block below follows every attempted sync.
                SyncLogging.StartSyncLog(new BriroTo(csb.ConnectionString), Process.GetCurrentProcess().Id, Guid.Empty);

                #region Perform Sync
                IProgress<DbSyncProgressEventArgs> progress = CreateSyncProgressObject();
                // The handler forwards manager events to the Progress object and is removed in
                // finally, so repeated syncs do not stack handlers and log each line several
                // times.
                EventHandler<DbSyncProgressEventArgs> progressHandler = (sender, args) =>
                {
                    progress.Report(args);
                };
                DbSyncManager.ProgressChanged += progressHandler;

                try
                {
                    // The local connection is passed first and the cloud connection second. Only
                    // Item2 of the returned tuple is kept, as the result text.
                    ServiceSettings.CentralSyncSetting.LastSyncResult = DbSyncManager.PerformDataSync(SyncProcess, SyncTypes,
                        ServiceSettings.CentralSyncSetting.MemoryCache, ServiceSettings.CentralSyncSetting.BatchSize,
                        new SqlConnection(connectionstring.ConnectionString),
                        ORMTierHelper.GetSqlConnection(new BriroTo(ServiceSettings.CentralSyncSetting.CloudConnectionString))).Item2;
                    ServiceSettings.CentralSyncSetting.LastSyncTime = DateTime.Now;
                    return true;
                }
                catch (Microsoft.Synchronization.SyncAbortedException)
                {
                    ServiceSettings.CentralSyncSetting.LastSyncResult = "Sync Aborted";
                    Log.LogMessage(2, "Sync Aborted", EventLogEntryType.Information);
                    return false;
                }
                catch (Exception SyncEx)
                {   //Remove the central database if it is not properly provisioned
                    // Only these two provisioning exceptions drop the local database. Later runs
                    // then log that it was not found until CreateCentralDatabase makes it again.
                    if (SyncEx is DbNotProvisionedException || SyncEx is DbPartiallyProvisionedException)
                        DeleteCentralDatabase(Domain);

                    Log.LogMessage(2, SyncEx.Message, EventLogEntryType.Error);
                    return false;
                }
                finally
                {
                    DbSyncManager.ProgressChanged -= progressHandler;
                    SyncLogging.Save();
                }
                #endregion
            }
            catch (Exception Ex)
            {
                // Covers errors from the existence check, the rebuild and the upgrade. It only
                // sets LastSyncResult and does not log.
                if (Ex.InnerException != null && Ex.InnerException.Message != null)
                    ServiceSettings.CentralSyncSetting.LastSyncResult = Ex.InnerException.Message;
                else
                    ServiceSettings.CentralSyncSetting.LastSyncResult = Ex.Message;

                return false;
            }
        }
        
        /// <summary>
        /// Reads each setting from the SkyVisitorSync registry values, converting text and numbers
        /// through ConvertEx. It must run before the log is created, because LogLevel comes from
        /// here.
        /// </summary>
        public void ReadSettings()
        {
            ServiceSettings.CentralSyncSetting.SkyVisitorURL = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorSync", "WebURL", ServiceSettings.CentralSyncSetting.SkyVisitorURL));
            ServiceSettings.CentralSyncSetting.Domains = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorSync", "Domains", ServiceSettings.CentralSyncSetting.Domains));

            ServiceSettings.CentralSyncSetting.SqlServer = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorSync", "SQLServer", ServiceSettings.CentralSyncSetting.SqlServer));
            ServiceSettings.CentralSyncSetting.SqlLogin = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorSync", "SQLLogin", ServiceSettings.CentralSyncSetting.SqlLogin));
            ServiceSettings.CentralSyncSetting.SqlPassword = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorSync", "SQLPassword", ServiceSettings.CentralSyncSetting.SqlPassword));
            ServiceSettings.CentralSyncSetting.SqlDatabase = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorSync", "SQLDatabase", ServiceSettings.CentralSyncSetting.SqlDatabase));

            ServiceSettings.CentralSyncSetting.Port = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorSync", "Port", ServiceSettings.CentralSyncSetting.Port));
            ServiceSettings.CentralSyncSetting.MemoryCache = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorSync", "MemoryCache", ServiceSettings.CentralSyncSetting.MemoryCache));
            ServiceSettings.CentralSyncSetting.BatchSize = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorSync", "BatchSize", ServiceSettings.CentralSyncSetting.BatchSize));

            try
            {
                // SyncRate holds four comma-separated parts: window start, window end, the rate in
                // seconds inside the window and the rate outside it. The fallback
                // "07:00,18:00,300,1800" means every 300 seconds from 07:00 to 18:00 and every
                // 1800 seconds at other times.
                string[] SyncRateTimes = ServiceSettings.RegistryRead("SkyVisitorSync", "SyncRate", "07:00,18:00,300,1800").ToString().Split(',');
                if (SyncRateTimes.Length > 0)
                    ServiceSettings.CentralSyncSetting.StartTime = TimeSpan.Parse(SyncRateTimes[0]);
                // If TimeSpan.Parse throws, the empty catch leaves the remaining parts unread and
                // skips the 30 second floors below.
                if (SyncRateTimes.Length > 1)
                    ServiceSettings.CentralSyncSetting.EndTime = TimeSpan.Parse(SyncRateTimes[1]);
                if (SyncRateTimes.Length > 2)
                    ServiceSettings.CentralSyncSetting.SyncRate = ConvertEx.ToInt(SyncRateTimes[2]);
                if (SyncRateTimes.Length > 3)
                    ServiceSettings.CentralSyncSetting.OtherSyncRate = ConvertEx.ToInt(SyncRateTimes[3]);

                // Both rates have a floor of 30 seconds, so "07:00,18:00,10,0" ends up as 30 and
                // 30. A missing fourth part leaves OtherSyncRate at its earlier value before the
                // floor applies.
                if (ServiceSettings.CentralSyncSetting.SyncRate < 30)
                    ServiceSettings.CentralSyncSetting.SyncRate = 30;

                if (ServiceSettings.CentralSyncSetting.OtherSyncRate < 30)
                    ServiceSettings.CentralSyncSetting.OtherSyncRate = 30;

            }
            catch { }

            ServiceSettings.CentralSyncSetting.LogLevel = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorSync", "LogLevel", ServiceSettings.CentralSyncSetting.LogLevel));
        }

        /// <summary>
        /// Loads settings, creates the log, starts the request listener on Port with this instance,
        /// then arms the timer for a first sync three seconds later. A listener failure is only
        /// logged, so the timer still starts.
        /// </summary>
        public void Start(bool RunningAsService)
        {
            ReadSettings();

            // Set up the Log variable
            Log = new Logging(ServiceSettings.CentralSyncSetting.LogLevel, "SkyVisitorSync", RunningAsService);
            Log.LogMessage(2, "Starting...", EventLogEntryType.Information);

            // Set up the Portal Communications
            if (SyncServiceRequest.StartService(this, ServiceSettings.CentralSyncSetting.Port))
                Log.LogMessage(2, "Listening on port " + ServiceSettings.CentralSyncSetting.Port, EventLogEntryType.Information);
            else
                Log.LogMessage(2, "Failed to open port " + ServiceSettings.CentralSyncSetting.Port, EventLogEntryType.Information);


            // The timer keeps its default AutoReset, but OnTimedEvent disables it on entry and
            // re-enables it in finally, so each later interval counts from the end of a sync.
            _eventTimer = new System.Timers.Timer(3000); // Trigger for after 3 seconds (Initial Syncing)
            ServiceSettings.CentralSyncSetting.NextSyncTime = DateTime.Now.AddSeconds(3);
            _eventTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);            
            // Enabled last, after the handler is attached, so the first tick always has a handler.
            _eventTimer.Enabled = true;
        }

        /// <summary>
        /// Disables the timer and detaches the handler, then stops the listener. A sync already
        /// running on a timer thread is not waited for.
        /// </summary>
        public void Stop()
        {
            // Stop Services if running
            Log.LogMessage(2, "Stopping...", EventLogEntryType.Information);

            // Stop the timer
            _eventTimer.Enabled = false;
            // A new delegate for the same method and instance compares equal to the one added in
            // Start, so this removes that handler.
            _eventTimer.Elapsed -= new ElapsedEventHandler(OnTimedEvent);

            // Close down service connection
            SyncServiceRequest.StopService();
        }
        #endregion
    }
}

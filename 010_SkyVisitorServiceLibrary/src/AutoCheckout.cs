/*
 * Periodically signs visitors out of their site databases once their visit type's auto-checkout
 * rule says they are due, then sends the checkout emails. Start reads the registry settings,
 * creates the log and arms a timer. Each tick walks every configured website URL, loads its
 * Databases.xml list of servers, connects to each enabled server and finds every online database
 * that has a DatabaseSetting table. For databases whose version begins with 1.2,
 * GetVisitorToCheckout picks the on-site visitors who are due and drops anyone inside an event
 * happening now, and Checkout updates, records and emails each remaining one. All queries share
 * one open connection per server, so each reader is closed before the next command runs.
 */
using FenraFen;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Xml.Linq;
using FoxGeneric.Classes;

namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Start must run before Stop or any timer tick, because it creates both Log and the timer.
    /// </summary>
    public class AutoCheckout
    {
        // ************************************************************
        // Constants
        private bool writeToDebugLogFile = false;
        /// <summary>
        /// Folder for the debug text file: the fixed drive folder when it exists, otherwise a path
        /// built from Environment.SpecialFolder.Personal.
        /// </summary>
        private string docPath = Directory.Exists(@"E:\SkyVisitor") ?
                         Path.GetFullPath(@"E:\SkyVisitor") :
                         Path.GetFullPath(Environment.SpecialFolder.Personal.ToString());
        // ************************************************************
        // Variables

        private static Timer _eventTimer;
        /// <summary>
        /// Created in Start; it is null until then, so Stop or a tick before Start would throw.
        /// </summary>
        public Logging Log;

        // ************************************************************
        // Functions


        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Runs one full pass over all websites, servers and databases. The finally block turns
            // the timer back on whatever happens, so the next pass starts one interval after this
            // one ends.
            if (writeToDebugLogFile)
                WriteToDebugLogFile("Auto-Checkout STARTING");

            // Turn the timer off during the processing of the existing events
            _eventTimer.Enabled = false;

            try
            {
                // Every server connection starts in master; the per-database queries name their
                // database with three-part names instead of switching catalog.
                const string initCatalog = "Initial Catalog=master;";

                // Several websites can be set as one comma-separated value; each entry is trimmed
                // before use.
                string[] urls = ServiceSettings.AutoCheckoutSetting.SkyVisitorURL.Split(',');

                foreach (string url in urls)
                {
                    Log.LogMessage(1, "Website URL : " + url, EventLogEntryType.Information);

                    // Databases.xml sits under each website's root and lists the database servers
                    // to visit.
                    XDocument xdoc = XDocument.Load(url.Trim() + @"/Databases.xml");

                    SimpleAES aes = new SimpleAES();

                    // Keeps Database entries with a non-blank DataSource, UserID and ePassword
                    // whose Enabled value parses as true. A missing element, or an Enabled value
                    // other than true or false, throws and abandons the whole pass through the
                    // outer catch.
                    var k = from x in xdoc.Descendants("Database")
                            where !String.IsNullOrWhiteSpace(x.Element("DataSource").Value)
                            where !String.IsNullOrWhiteSpace(x.Element("UserID").Value)
                            where !String.IsNullOrWhiteSpace(x.Element("ePassword").Value)
                            where bool.Parse(x.Element("Enabled").Value) == true
                            select x;

                    foreach (var server in k)
                    {
                        Log.LogMessage(1, "Database Server - " + server.Element("DataSource").Value, EventLogEntryType.Information);

                        // The stored password is decrypted with SimpleAES. Persist Security
                        // Info=True keeps the password in SqlConnection.ConnectionString after
                        // Open, and SendEmail relies on this when it rebuilds the string for
                        // another catalog.
                        string connectionString = String.Format("Data Source={0};" + initCatalog + "User ID={1};Password={2};Persist Security Info=True;",
                                                                server.Element("DataSource").Value, server.Element("UserID").Value,
                                                                aes.DecryptString(server.Element("ePassword").Value)); 

                        using (SqlConnection sqlCon = new SqlConnection(connectionString))
                        {
                            sqlCon.Open();

                            Log.LogMessage(1, "Connected to " + server.Element("DataSource").Value, EventLogEntryType.Information);

                            // Get a list of databases
                            List<string> databases = new List<string>();
                            // Lists online databases that contain a dbo.DatabaseSetting table. The
                            // CASE runs OBJECT_ID only for ONLINE databases; any other state
                            // yields NULL and is filtered out.
                            using (SqlCommand sqlDBCmd = new SqlCommand(
                                @"SELECT [name]
                                FROM   [sys].[databases]
                                WHERE  CASE
                                           WHEN [state_desc] = 'ONLINE'
                                           THEN OBJECT_ID(QUOTENAME(name) + '.[dbo].[DatabaseSetting]', 'U')
                                       END IS NOT NULL", sqlCon))
                            {
                                using (SqlDataReader sqlDBReader = sqlDBCmd.ExecuteReader())
                                {
                                    while (sqlDBReader.Read())
                                    {
                                        string databaseName = sqlDBReader.GetString(0);

                                        // Because && binds tighter than ||, the test reads as
                                        // (debug and testsite) or not debug. With debug logging
                                        // on, only testsite is kept; with it off, every listed
                                        // database is kept.
                                        if (writeToDebugLogFile && databaseName == "testsite" || writeToDebugLogFile == false)
                                        {
                                            databases.Add(databaseName);

                                            if (writeToDebugLogFile)
                                                WriteToDebugLogFile("Added " + databaseName + " to list of databases to process");
                                        }
                                    }
                                }
                            }

                            // Names are collected first and the listing reader is disposed before
                            // this loop. The connection string sets no MultipleActiveResultSets,
                            // so the connection allows only one open reader at a time.
                            foreach (string db in databases)
                            {
                                SqlDataReader sqlReader = null;
                                // Each database has its own try, so a failure in one is logged and
                                // the loop moves on to the next.
                                try
                                {
                                    // Check version
                                    SqlCommand sqlCmd = new SqlCommand(string.Format(
                                        @"SELECT [Value]
                                        FROM   [{0}].[dbo].[DatabaseSetting]
                                        WHERE  [Setting] = 'DatabaseVersion'", db.Replace("]", "]]")), sqlCon);
                                    // The name is bracket-quoted with any ] doubled, so names
                                    // containing a closing bracket still form valid SQL.
                                    sqlReader = sqlCmd.ExecuteReader();
                                    if (sqlReader.Read())
                                    {
                                        string version = sqlReader.GetString(0);

                                        // Only 1.2.x versions are processed, and
                                        // GetVisitorToCheckout splits them further at 1.2.16. Any
                                        // other version is only logged.
                                        if (version.StartsWith("1.2"))
                                        {
                                            // The version reader must be closed here, before
                                            // GetVisitorToCheckout runs its own commands on the
                                            // same connection.
                                            sqlReader.Close();

                                            Log.LogMessage(2, "Checking " + db, EventLogEntryType.Information);

                                            // get visitors to checkout
                                            List<CheckoutVisitor> visitors = GetVisitorToCheckout(db, version, sqlCon);

                                            if (visitors.Count > 0)
                                            {
                                                // Checkout
                                                int count = Checkout(visitors, db, sqlCon);

                                                Log.LogMessage(2, db + " - " + count.ToString() + " of " + visitors.Count.ToString() + " Visitors checked out", EventLogEntryType.Information);

                                                if (writeToDebugLogFile)
                                                    WriteToDebugLogFile(db + " - " + count.ToString() + " of " + visitors.Count.ToString() + " Visitors checked out");
                                            }
                                        }
                                        else
                                        {
                                            // The reader is still open on this branch, so the
                                            // version can be read again; it is closed below.
                                            Log.LogMessage(1, db + " - incorrect version (" + sqlReader.GetString(0) + ")", EventLogEntryType.Information);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.LogMessage(3, db + " - Exception: " + ex.Message, EventLogEntryType.Error);
                                }
                                // Closes a reader left open by the incorrect-version branch or by
                                // an exception, so the next database's command can run on the
                                // shared connection.
                                if (sqlReader != null && sqlReader.IsClosed == false)
                                    sqlReader.Close();
                            }

                            sqlCon.Close();
                        }
                    }
                }

                // On success, the next wait is RefreshRate minutes converted to milliseconds: the
                // default 30 gives 30 * 60 * 1000 = 1,800,000 ms.
                Log.LogMessage(1, "Completed", EventLogEntryType.Information);

                //  Reset the interval of how much the service should wait before checking for events
                _eventTimer.Interval = ServiceSettings.AutoCheckoutSetting.RefreshRate * 60 * 1000;
            }
            catch (Exception ex)
            {
                // Any failure outside the per-database tries, such as an unreachable website or
                // server, ends this pass; the retry wait drops to 300,000 ms, which is five
                // minutes.
                Log.LogMessage(3, ex.Message, EventLogEntryType.Error);

                _eventTimer.Interval = 300000;
            }
            finally
            {
                //  Turn the timer back on again
                _eventTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the visitors in one database who are on site, belong to a visit type with
        /// AutoCheckout enabled and are past their checkout point, each with Checkout set to true.
        /// A second pass clears Checkout for anyone whose scheduled event is under way now.
        /// Commands run one after another on the caller's open connection.
        /// </summary>
        private List<CheckoutVisitor> GetVisitorToCheckout(string Database, string DatabaseVersion, SqlConnection con)
        {
            List<CheckoutVisitor> visitors = new List<CheckoutVisitor>();
            // Doubling ] lets the name sit inside [ ] in the SQL text even when it contains a
            // closing bracket.
            string quotedDatabase = Database.Replace("]", "]]");

            // DatabaseVersion must parse as a System.Version; otherwise this throws, and the
            // caller logs the error for this database.
            Version version = Version.Parse(DatabaseVersion);
            Version minvAutoCheckoutLength = Version.Parse("1.2.16");

            // Only versions after 1.2.16 use the query that reads AutoCheckoutLengthHrs: 1.2.17
            // takes this branch, while 1.2.16 and earlier take the other.
            if (version > minvAutoCheckoutLength)
            {
                // Get visitor to checkout
                string sql =
                    @"SELECT vu.[VisitId],                     /* 0 */
                           vu.[UserId],                      /* 1 */
                           vu.[VisitUserId],                 /* 2 */
                           MAX(vud.[LastCheckInTime]),       /* 3 */
                           vut.[AutoCheckoutTime],           /* 4 */
                           vut.[AutoCheckoutLengthHrs],      /* 5 */
                           vut.[AutoCheckoutNotification]    /* 6 */
                    FROM   [" + quotedDatabase + @"].[dbo].[VisitUser] vu WITH(NOLOCK)
                    JOIN   [" + quotedDatabase + @"].[dbo].[VisitUserDate] vud WITH(NOLOCK) ON vu.[VisitUserId] = vud.[VisitUserId]
                    JOIN   [" + quotedDatabase + @"].[dbo].[VisitUserType] vut WITH(NOLOCK) ON vu.[VisitUserTypeId] = vut.[VisitUserTypeId]
                    WHERE  vu.[IsOnSite] = 'TRUE'
                    AND    vut.[AutoCheckout] = 'TRUE'
                    GROUP BY vu.[VisitId], vu.[UserId], vu.[VisitUserId], vut.[AutoCheckoutTime], vut.[AutoCheckoutLengthHrs], vut.[AutoCheckoutNotification]";

                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // MAX(LastCheckInTime) is the latest check-in over all of the
                            // visitor's dates; a visitor who never checked in yields NULL and is
                            // skipped.
                            if (!dr.IsDBNull(3))
                            {
                                DateTime lastCheckinTime = dr.GetDateTime(3);
                                // A missing checkout time defaults to 23:59 and missing hours
                                // default to 0, which selects the time-of-day rule.
                                TimeSpan autoCheckoutTime = !dr.IsDBNull(4) ? dr.GetTimeSpan(4) : new TimeSpan(23, 59, 0);
                                int autoCheckoutHrs = !dr.IsDBNull(5) ? dr.GetInt32(5) : 0;

                                // Time-of-day rule: the visitor is due once now reaches the
                                // checkout time on the day of the last check-in, provided the
                                // check-in was not after today's checkout time. With checkout time
                                // 18:00, a 09:00 check-in is due from 18:00 that day. A 19:00
                                // check-in is held until midnight, when today's checkout time
                                // moves to the next day.
                                if (autoCheckoutHrs == 0)
                                {
                                    if (writeToDebugLogFile ||
                                        (lastCheckinTime.Date.AddMinutes(autoCheckoutTime.TotalMinutes) <= DateTime.Now)
                                        && lastCheckinTime <= DateTime.Now.Date.AddMinutes(autoCheckoutTime.TotalMinutes))
                                    {
                                        visitors.Add(new CheckoutVisitor { VisitId = dr.GetGuid(0), UserId = dr.GetGuid(1), VisitUserId = dr.GetGuid(2), NotifyHost = dr.GetBoolean(6), Checkout = true});
                                    }
                                }
                                else
                                {
                                    // Length rule: the visitor is due once the configured hours
                                    // have passed since the last check-in; for example, a 08:00
                                    // check-in with 10 hours is due from 18:00. With debug logging
                                    // on, every row qualifies.
                                    if (writeToDebugLogFile || lastCheckinTime.AddHours(autoCheckoutHrs) <= DateTime.Now)
                                    {
                                        visitors.Add(new CheckoutVisitor { VisitId = dr.GetGuid(0), UserId = dr.GetGuid(1), VisitUserId = dr.GetGuid(2), NotifyHost = dr.GetBoolean(6), Checkout = true});
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Get visitor to checkout
                string sql =
                    @"SELECT vu.[VisitId],                     /* 0 */
                           vu.[UserId],                      /* 1 */
                           vu.[VisitUserId],                 /* 2 */
                           MAX(vud.[LastCheckInTime]),       /* 3 */
                           vut.[AutoCheckoutTime],           /* 4 */
                           vut.[AutoCheckoutNotification]    /* 5 */
                    FROM   [" + quotedDatabase + @"].[dbo].[VisitUser] vu WITH(NOLOCK)
                    JOIN   [" + quotedDatabase + @"].[dbo].[VisitUserDate] vud WITH(NOLOCK) ON vu.[VisitUserId] = vud.[VisitUserId]
                    JOIN   [" + quotedDatabase + @"].[dbo].[VisitUserType] vut WITH(NOLOCK) ON vu.[VisitUserTypeId] = vut.[VisitUserTypeId]
                    WHERE  vu.[IsOnSite] = 'TRUE'
                    AND    vut.[AutoCheckout] = 'TRUE'
                    GROUP BY vu.[VisitId], vu.[UserId], vu.[VisitUserId], vut.[AutoCheckoutTime], vut.[AutoCheckoutNotification]";

                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Older schemas have no hours column, so only the time-of-day rule
                            // applies, and a NULL checkout time skips the row instead of
                            // defaulting.
                            if (!dr.IsDBNull(3) && !dr.IsDBNull(4))
                            {
                                DateTime lastCheckinTime = dr.GetDateTime(3);
                                TimeSpan autoCheckoutTime = dr.GetTimeSpan(4);

                                if ((lastCheckinTime.Date.AddMinutes(autoCheckoutTime.TotalMinutes) <= DateTime.Now)
                                        && lastCheckinTime <= DateTime.Now.Date.AddMinutes(autoCheckoutTime.TotalMinutes))
                                {
                                    // In this query the notification flag is column 5, not 6.
                                    visitors.Add(new CheckoutVisitor { VisitId = dr.GetGuid(0), UserId = dr.GetGuid(1), VisitUserId = dr.GetGuid(2), NotifyHost = dr.GetBoolean(5), Checkout = true});
                                }
                            }
                        }
                    }
                }
            }

            // don't checkout visitor due to event
            foreach (var visitor in visitors)
            {
                // Loads every date row of the visitor. Any row describing an event in progress now
                // clears Checkout, and nothing sets it back to true.
                string sql = @"SELECT vud.[ExpectedTime],               /* 0 */
                           vud.[EndTime],                    /* 1 */
                           vud.[RecurrenceDayFrequency],     /* 2 */
                           vud.[RecurrenceEndDate],          /* 3 */
                           vud.[Status],                     /* 4 */
                           vud.[LastCheckInTime]             /* 5 */
                    FROM   [" + quotedDatabase + @"].[dbo].[VisitUserDate] vud WITH(NOLOCK)
                    WHERE  vud.[VisitUserId] = '" + visitor.VisitUserId.ToString() + @"'";

                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Single Event
                            if (dr.GetInt32(4) == (int) Fox.ORM.VisitUserDateStatus.Single)
                            {
                                // A single event keeps the visitor on site when the row has a
                                // check-in and now falls strictly between its ExpectedTime and
                                // EndTime.
                                if (!dr.IsDBNull(5) &&
                                    dr.GetDateTime(0) < DateTime.Now &&
                                    dr.GetDateTime(1) > DateTime.Now)
                                    visitor.Checkout = false;
                            }

                            // Recurring Event
                            if (dr.GetInt32(4) == (int) Fox.ORM.VisitUserDateStatus.Recurring)
                            {
                                // Rows without a recurrence frequency are ignored.
                                if (!dr.IsDBNull(2))
                                {
                                    // The event recurs today when the whole days from its first
                                    // date to today divide evenly by the frequency. First date 14
                                    // days ago with frequency 7 gives 14 % 7 = 0; 10 days ago
                                    // gives 3, and the row is ignored. A frequency of 0 makes the
                                    // remainder NaN, which never equals 0.
                                    if (!dr.IsDBNull(5) &&
                                        ((DateTime.Now.Date - dr.GetDateTime(0).Date).TotalDays%dr.GetInt32(2)) == 0)
                                    {
                                        // A NULL end date means the series has no end; otherwise
                                        // the end date must be after today, so no occurrence is
                                        // matched on the end date itself.
                                        if (dr.IsDBNull(3) || dr.GetDateTime(3).Date > DateTime.Now.Date)
                                        {
                                            // Only times of day are compared, so each occurrence
                                            // runs from ExpectedTime's time to EndTime's time on
                                            // the same day.
                                            if (dr.GetDateTime(0).TimeOfDay.TotalMinutes <
                                                DateTime.Now.TimeOfDay.TotalMinutes &&
                                                dr.GetDateTime(1).TimeOfDay.TotalMinutes >
                                                DateTime.Now.TimeOfDay.TotalMinutes)
                                                visitor.Checkout = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The list can still hold visitors with Checkout false; Checkout skips them.
            return visitors;
        }

        /// <summary>
        /// Checks out each visitor still flagged and returns how many succeeded. A visitor counts
        /// once the VisitUser update and the VisitEvent insert have both run, and email problems do
        /// not lower the count. Any exception in the update or insert is logged, and that visitor
        /// is not counted.
        /// </summary>
        private int Checkout(List<CheckoutVisitor> CheckoutVisitors, string Database, SqlConnection con)
        {
            int count = 0;

            foreach (CheckoutVisitor visitor in CheckoutVisitors.Where(v => v.Checkout == true))
            {
                try
                {
                    // Update Visit User - IsOnSite = False
                    using (SqlCommand cmd = new SqlCommand(string.Format(
                        @"UPDATE [{0}].[dbo].[VisitUser]
                        SET    [{0}].[dbo].[VisitUser].[IsOnSite] = 'FALSE',
                               [{0}].[dbo].[VisitUser].[CheckinStageId] = 0
                        WHERE  [{0}].[dbo].[VisitUser].[VisitUserId] = '" +
                        visitor.VisitUserId.ToString() + "'", Database.Replace("]", "]]")), con))
                        cmd.ExecuteNonQuery();

                    // Record the check-out event
                    Guid visitEventId = Guid.NewGuid();
                    // The event id is generated here so the same value can reach SendEmail for the
                    // host notification. The time is local time in yyyy-MM-dd HH:mm:ss form.
                    using (var cmd1 = new SqlCommand(string.Format(
                        @"INSERT INTO [{0}].[dbo].[VisitEvent] ([VisitEventId], [VisitUserId], [Type], [Time], [PerformerUserId])
                        VALUES ('" +
                        visitEventId.ToString() + "', '" + visitor.VisitUserId.ToString() +
                        "', 0, '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                        "', '10000000-0000-0000-0000-000000000000')", Database.Replace("]", "]]")), con))
                        cmd1.ExecuteNonQuery();

                    // Have to do it here before the database is unloaded from the Data Provider
                    try
                    {
                        if (writeToDebugLogFile)
                        {
                            WriteToDebugLogFile(Database + " - calling SendEmail()");
                        }

                        // SendEmail reuses the same connection. Its exceptions are caught here and
                        // appear only in the debug file.
                        SendEmail(visitor.VisitId, visitor.UserId, visitor.VisitUserId, visitEventId, visitor.NotifyHost, Database, con);

                        if (writeToDebugLogFile)
                        {
                            WriteToDebugLogFile(Database + " - finished processing SendEmail()");
                        }
                    }
                    catch (Exception ex)
                    {
                        if (writeToDebugLogFile)
                            WriteToDebugLogFile("SendEmail() error - " + ex.Message);
                    }

                    count++;
                }
                catch (Exception ex)
                {
                    Log.LogMessage(3, Database + " - Exception: " + ex.Message, EventLogEntryType.Error);
                }
            }
            return count;
        }

        /// <summary>
        /// Sends the checkout emails for one visitor. The open connection's string is copied with
        /// Initial Catalog set to the visitor's database and wrapped as an Entity Framework
        /// connection string for EmailSender. Without a WebsiteAlias row in DatabaseSetting, no
        /// email is sent.
        /// </summary>
        public void SendEmail(Guid VisitId, Guid UserId, Guid VisitUserId, Guid VisitEventId, bool NotifyHost, string Database, SqlConnection con)
        {
            var builder = new SqlConnectionStringBuilder(con.ConnectionString);
            builder["Initial Catalog"] = Database;
            string entityConnection = String.Format("metadata=res://*/;provider=System.Data.SqlClient;provider connection string=\"{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True\"", builder.ConnectionString);
            // A copy with the password masked, used only in the debug file lines.
            var logBuilder = new SqlConnectionStringBuilder(builder.ConnectionString) { Password = "*****" };

            SqlCommand cmd = new SqlCommand(
                                @"SELECT [Value]
                FROM   [" + Database.Replace("]", "]]") + @"].[dbo].[DatabaseSetting] WITH(NOLOCK)
                WHERE  [Setting] = 'WebsiteAlias'", con);

            // The reader stays open while EmailSender runs; EmailSender gets its own connection
            // string rather than this connection.
            using (SqlDataReader sqlReader = cmd.ExecuteReader())
            {
                if (sqlReader.Read())
                {
                    EmailSender emailSender = new EmailSender();
                    // The host email needs the VisitEvent id and is sent only when the visit type
                    // asks for notification; the visitor email follows in every case.
                    if (NotifyHost)
                    {
                        if (writeToDebugLogFile)
                        {
                            WriteToDebugLogFile(String.Format("Calling EmailSender.SendAutoCheckoutEmail({0}, {1}, {2}, {3})",
                                                                ServiceSettings.AutoCheckoutSetting.SkyVisitorURL, 
                                                                sqlReader.GetString(0),
                                                                logBuilder.ConnectionString, 
                                                                VisitEventId.ToString()));
                        }
                        emailSender.SendAutoCheckoutEmail(ServiceSettings.AutoCheckoutSetting.SkyVisitorURL, 
                                                                sqlReader.GetString(0),
                                                                entityConnection, 
                                                                VisitEventId);
                    }
                    
                    if (writeToDebugLogFile)
                    {
                        WriteToDebugLogFile(String.Format("Calling EmailSender.SendVisitorCheckoutEmail({0}, {1}, {2}, {3}, {4}, {5})",
                                                    ServiceSettings.AutoCheckoutSetting.SkyVisitorURL,
                                                    sqlReader.GetString(0),
                                                    logBuilder.ConnectionString, 
                                                    VisitId.ToString(),
                                                     UserId.ToString(),
                                                    SettingsManager.EmailTimeOutShort.ToString()));
                    }
                    emailSender.SendVisitorCheckoutEmail(ServiceSettings.AutoCheckoutSetting.SkyVisitorURL, 
                                                            sqlReader.GetString(0),
                                                            entityConnection, 
                                                            VisitId, 
                                                            UserId,
                                                            SettingsManager.EmailTimeOutShort,
                                                            false);
                }
            }
        }

        /// <summary>
        /// Each setting is read from the registry with its current value passed in, then converted
        /// with ConvertEx.
        /// </summary>
        public  void ReadSettings()
        {
            ServiceSettings.AutoCheckoutSetting.SkyVisitorURL = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorAutoCheckout", "WebURL", ServiceSettings.AutoCheckoutSetting.SkyVisitorURL));
            ServiceSettings.AutoCheckoutSetting.RefreshRate = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorAutoCheckout", "RefreshRate", ServiceSettings.AutoCheckoutSetting.RefreshRate));
            ServiceSettings.AutoCheckoutSetting.LogLevel = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorAutoCheckout", "LogLevel", ServiceSettings.AutoCheckoutSetting.LogLevel));
        }

        /// <summary>
        /// Must run before Stop or any tick. The first pass starts 3000 ms after enabling, and
        /// OnTimedEvent then sets the interval for later passes.
        /// </summary>
        public  void Start(bool RunningAsService)
        {
            ReadSettings();

            Log = new Logging(ServiceSettings.AutoCheckoutSetting.LogLevel, "SkyVisitorAutoCheckoutService", RunningAsService);

            Log.LogMessage(2, "Starting...", EventLogEntryType.Information);

            //  Set up a timer to trigger after three seconds.
            _eventTimer = new Timer(3000);

            //  Add the event to do when the timer fires
            _eventTimer.Elapsed += OnTimedEvent;

            // Start the timer
            _eventTimer.Enabled = true;
        }

        /// <summary>
        /// Disables the timer and detaches the handler. A pass already running still finishes, and
        /// its finally block re-enables the timer, but with the handler gone later ticks run
        /// nothing.
        /// </summary>
        public void Stop()
        {
            Log.LogMessage(2, "Stopping...", EventLogEntryType.Information);

            if (!_eventTimer.Enabled)
            {
                _eventTimer.Enabled = false;
            }

            _eventTimer.Enabled = false;
            _eventTimer.Elapsed -= OnTimedEvent;
        }

        /// <summary>
        /// Appends one line to AutoCheckout.txt in docPath, creating the file if needed; the file
        /// is opened and closed on each call.
        /// </summary>
        private void WriteToDebugLogFile(string strDebugMessage)
        {
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(docPath, "AutoCheckout.txt"), true))
            {
                outputFile.WriteLine(strDebugMessage);
            }
        }
    }

    /// <summary>
    /// One visitor found due. Checkout starts true and is cleared when a current event should keep
    /// the visitor on site.
    /// </summary>
    class CheckoutVisitor
    {
        public Guid VisitId;
        public Guid UserId;
        public Guid VisitUserId;
        public bool NotifyHost;
        public bool Checkout;
    }

    /// <summary>
    /// Defaults for the auto-checkout service, which ReadSettings then overwrites from the
    /// registry; RefreshRate is the number of minutes between passes.
    /// </summary>
    public class AutoCheckoutSettings
    {
        // ************************************************************
        // Public Functions
        public AutoCheckoutSettings()
        {
            SkyVisitorURL = "http://www.checkin-portal.example";
            RefreshRate = 30;
            LogLevel = 0;
        }

        // ************************************************************
        // Public Properties
        public string SkyVisitorURL { get; set; }
        public int RefreshRate { get; set; }
        public int LogLevel { get; set; }
    }
}

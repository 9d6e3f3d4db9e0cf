/*
 * Runs, on a timer, a background pass that sends permit and document expiry emails for every
 * suitable database behind one or more websites. Start reads registry settings, creates the
 * Logging instance and starts the timer, which first fires after three seconds. Each tick disables
 * the timer and runs OnTimedEvent. That method loads each website's Databases.xml, connects to
 * each enabled server with decrypted credentials and finds databases that have a DatabaseSetting
 * table. For those at DatabaseVersion 1.2 it calls CheckPermitExpiry and, from build 40,
 * CheckDocumentExpiry, then re-enables the timer at the RefreshRate interval. The timer and Log
 * are shared state set up by Start, so Start must run before any tick or Stop.
 */
using FoxGeneric.Classes;
using FenraFen;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace SkyVisitorServiceLibrary
{
    public class SendEmail
    {
        /// <summary>
        /// Static, so every instance shares one timer, and each Start call replaces it;
        /// OnTimedEvent turns it off for the length of a pass and back on afterwards.
        /// </summary>
        private static System.Timers.Timer _eventTimer;
        /// <summary>
        /// When true, a 1.2 database is checked only if its AllowTestVersion setting reads TRUE in
        /// any letter case; otherwise every 1.2 database is checked.
        /// </summary>
        private bool _uatMode = false;
        /// <summary>
        /// Assigned in Start; every method here logs through it, so it is null until Start has run.
        /// </summary>
        public Logging Log;
        /// <summary>
        /// Makes one full pass over all websites, servers and databases, then chooses the delay
        /// before the next pass.
        /// </summary>
        private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // Disabled first so later ticks do not start another pass while this one, which can
            // outlast the interval, is still running; the finally block turns it back on.
            _eventTimer.Enabled = false;

            try
            {
                // Read through all databases for expiring permits and documents
                string[] websites = ServiceSettings.SendEmailSetting.SkyVisitorURL.Split(',');
                // Entries are trimmed only when building the XML address, so with ", " between two
                // entries the second is logged with its leading space but still loads correctly.
                foreach (string website in websites)
                {
                    Log.LogMessage(1, "Website URL : " + website, EventLogEntryType.Information);
                    if (_uatMode) Log.LogMessage(2, "UAT Mode. Checking test databases only", EventLogEntryType.Information);
                    // A missing, unreachable or malformed Databases.xml throws to the outer catch,
                    // which ends the pass for all remaining websites and sets the five-minute
                    // retry.
                    XDocument xDoc = XDocument.Load(website.Trim() + "/Databases.xml");
                    SimpleAES crypto = new SimpleAES();
                    // Keeps Database elements with non-blank DataSource, UserID and ePassword
                    // whose Enabled text parses as true. A missing child element or Enabled text
                    // other than true/false throws and ends the pass through the outer catch. The
                    // query is deferred, so these checks run as the foreach below enumerates it.
                    IEnumerable<XElement> Servers = from el in xDoc.Descendants("Database")
                                                    where !String.IsNullOrWhiteSpace(el.Element("DataSource").Value)
                                                     && !String.IsNullOrWhiteSpace(el.Element("UserID").Value)
                                                     && !String.IsNullOrWhiteSpace(el.Element("ePassword").Value)
                                                     && Boolean.Parse(el.Element("Enabled").Value)
                                                    select el;

                    foreach (XElement xe in Servers)
                    {
                        Log.LogMessage(1, "Database Server - " + xe.Element("DataSource").Value, EventLogEntryType.Information);
                        // Connects to master to list databases. Persist Security Info=True keeps
                        // the password in con.ConnectionString after Open, and both check methods
                        // rebuild a per-database connection string from that value.
                        string myConnectionString = String.Format("Data Source={0};Initial Catalog=master;User ID={1};Password={2};Persist Security Info=True;MultipleActiveResultSets=True;", xe.Element("DataSource").Value, xe.Element("UserID").Value, crypto.DecryptString(xe.Element("ePassword").Value));
                        using (SqlConnection con = new SqlConnection(myConnectionString))
                        {
                            con.Open();
                            Log.LogMessage(1, "Connected to " + xe.Element("DataSource").Value, EventLogEntryType.Information);
                            List<string> databases = new List<string>();
                            // Returns databases that are ONLINE and contain a dbo.DatabaseSetting
                            // table; the CASE calls OBJECT_ID only for online databases and yields
                            // NULL for the rest, which drops them. The names are read into a list
                            // first so this reader is closed before each database's own commands
                            // run on the same connection.
                            using (SqlCommand cmd = new SqlCommand("SELECT name FROM [sys].[databases] WHERE CASE WHEN state_desc = 'ONLINE' THEN OBJECT_ID(QUOTENAME(name) + '.[dbo].[DatabaseSetting]', 'U')  END IS NOT NULL  ", con))
                            {
                                // Read the system databases
                                using (SqlDataReader rdr = cmd.ExecuteReader())
                                {
                                    while (rdr.Read())
                                    {
                                        databases.Add(rdr.GetString(0));
                                    }
                                }
                            }                            
                            // Each database has its own try, so a failure is logged and the loop
                            // moves on to the next database.
                            foreach (string database in databases)
                            {                                
                                // Declared outside the try so the cleanup after the catch can
                                // close a reader that an exception, the wrong-version branch or a
                                // non-TRUE AllowTestVersion left open.
                                SqlDataReader rdr = null;
                                try
                                {
                                    // Doubling any ] keeps the name valid inside brackets, for
                                    // example a]b becomes [a]]b].
                                    SqlCommand cmd = new SqlCommand("SELECT [Value] FROM [" + database.Replace("]", "]]") + "].[dbo].[DatabaseSetting] WHERE [Setting] = 'DatabaseVersion' ", con);
                                    rdr = cmd.ExecuteReader();
                                    if (rdr.Read())
                                    {
                                        // A value that is not a version string throws here and is
                                        // logged by the per-database catch. 1.2.45 gets permit and
                                        // document checks; 1.2.39 gets permit checks only. Plain
                                        // 1.2 has Build -1, so it also gets permit checks only.
                                        // 1.3.0 is logged as the wrong version.
                                        Version vrsn = new Version(rdr.GetString(0));
                                        if (vrsn.Major == 1 && vrsn.Minor == 2)
                                        {
                                            // Closed before the checks because they run their own
                                            // commands on con.
                                            rdr.Close();
                                            // If the AllowTestVersion row is missing or not TRUE,
                                            // the database is skipped without a log entry and its
                                            // open reader is closed further down.
                                            if (_uatMode)
                                            {
                                                cmd = new SqlCommand("SELECT [Value] FROM [" + database.Replace("]", "]]") + "].[dbo].[DatabaseSetting] WHERE [Setting] = 'AllowTestVersion' ", con);
                                                rdr = cmd.ExecuteReader();
                                                if (rdr.Read())
                                                {
                                                    string allowTest = rdr.GetString(0);
                                                    if (allowTest.ToUpper() == "TRUE")
                                                    {
                                                        rdr.Close();
                                                        Log.LogMessage(2, "Checking " + database, EventLogEntryType.Information);
                                                        CheckPermitExpiry(database, con);
                                                        if (vrsn.Build >= 40) CheckDocumentExpiry(database, con);
                                                        else Log.LogMessage(1, database + " - incorrect version for document emails (" + vrsn.ToString() + ")", EventLogEntryType.Information);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Log.LogMessage(2, "Checking " + database, EventLogEntryType.Information);
                                                CheckPermitExpiry(database, con);
                                                if (vrsn.Build >= 40) CheckDocumentExpiry(database, con);
                                                else Log.LogMessage(1, database + " - incorrect version for document emails (" + vrsn.ToString() + ")", EventLogEntryType.Information);
                                            }                                            
                                        }
                                        else Log.LogMessage(1, database + " - incorrect version (" + rdr.GetString(0) + ")", EventLogEntryType.Information);
                                    }                                    
                                }
                                catch (Exception ex)
                                {
                                    Log.LogMessage(3, database + " - Exception: " + ex.Message, EventLogEntryType.Error);
                                }
                                // Also runs after a caught exception, so no reader from this
                                // database stays open on con while the next database is processed.
                                if (rdr != null && !rdr.IsClosed) rdr.Close();
                            }
                            con.Close();
                        }
                    }
                }

                Log.LogMessage(1, "Completed", EventLogEntryType.Information);

                // RefreshRate is in minutes, so 15 gives 900000 ms. A rate of zero, a negative
                // rate, or one whose product overflows int is rejected by the Interval setter.
                // That exception goes to the catch below, which sets the five-minute retry.
                _eventTimer.Interval = ServiceSettings.SendEmailSetting.RefreshRate * 60000;
            }
            catch (Exception ex)
            {
                Log.LogMessage(3, ex.Message, EventLogEntryType.Error);
                // 300000 ms is five minutes; this delay applies after any failure that escaped the
                // per-database handling.
                _eventTimer.Interval = 300000;
            }
            finally
            {
                // Re-enabled in every case so polling continues after both success and failure.
                _eventTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Handles visit, user and company permits in three separate try blocks, so a failure in
        /// one section still lets the next run. Each section runs two queries. The first finds
        /// notification recipients from PermitNotification rows with OnExpiry set. The second finds
        /// the lead or holder user when the permit's NotifyUserOnExpiry is TRUE. A permit qualifies
        /// when its EndDate is after today and before today plus ExpiryWarning days: with a warning
        /// of 7 and today the 1st, end dates from the 2nd through the 7th qualify. The correlated
        /// COUNT counts later-ending permits for the same owner and permit, and an email goes out
        /// only when it is zero.
        /// </summary>
        private void CheckPermitExpiry(string Database, SqlConnection con)
        {
            int sent = 0;
            int sentemail = 0;
            int sentvisemail = 0;

            // Copies the master connection string with Initial Catalog switched to this database,
            // then wraps it in the metadata/provider form that SendPermitWithSMSAudit receives.
            SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(con.ConnectionString);
            csBuilder["Initial Catalog"] = Database;
            string databaseConn = string.Format("metadata=res://*/;provider=System.Data.SqlClient;provider connection string=\"{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True\"", csBuilder.ConnectionString);
            string quotedDatabase = Database.Replace("]", "]]");

            // Stays empty when the database has no WebsiteAlias row. This read is outside the try
            // blocks, so a failure here ends the whole method and is logged by the caller's
            // per-database catch.
            string alias = string.Empty;
            SqlCommand cmd = new SqlCommand("SELECT [Value] FROM [" + quotedDatabase + "].[dbo].[DatabaseSetting] WHERE [Setting] = 'WebsiteAlias' ", con);
            using (SqlDataReader rdr = cmd.ExecuteReader())
            {
                if (rdr.Read())
                    alias = rdr.GetString(0);
            }

            try
            {
                // Returns one row per notification recipient for each visit permit in the warning
                // window; a permit with several OnExpiry recipients appears once for each.
                cmd = new SqlCommand(String.Format(@"SELECT [VisitPermit].[VisitPermitId], [PermitNotification].[UserId], [Permit].[NotifyUserOnExpiry], [VisitPermit].[LeadUserId],
                    (SELECT COUNT(*) FROM [{0}].[dbo].[VisitPermit] VPC WHERE [VPC].[VisitId] = [VisitPermit].[VisitId] AND [VPC].[PermitId] = [Permit].[PermitId] AND [VPC].[EndDate] > [VisitPermit].[EndDate]) FROM [{0}].[dbo].[VisitPermit]                    
                    INNER JOIN [{0}].[dbo].[PermitVersion] ON [PermitVersion].[PermitVersionId] = [VisitPermit].[PermitVersionId]
                    INNER JOIN [{0}].[dbo].[Permit] ON [Permit].[PermitId] = [PermitVersion].[PermitId]
                    INNER JOIN [{0}].[dbo].[PermitNotification] ON [PermitNotification].[PermitId] = [Permit].[PermitId] AND [PermitNotification].[OnExpiry] = 1
                    WHERE [VisitPermit].[EndDate] > '{1:yyyyMMdd}' AND DATEADD(day, [Permit].[ExpiryWarning], '{2:yyyyMMdd}') > [VisitPermit].[EndDate]"
                    , quotedDatabase, DateTime.Today, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Guid visitPermitId = rdr.GetGuid(0);
                        Guid userId = rdr.GetGuid(1);
                        // A NULL NotifyUserOnExpiry is treated as false.
                        bool? userNotify = !rdr.IsDBNull(2) ? rdr.GetBoolean(2) : false;
                        Guid leadUserId = !rdr.IsDBNull(3) ? rdr.GetGuid(3) : Guid.Empty;
                        int addPermits = rdr.GetInt32(4);
                        // Of two permits for the same visit and permit ending on the 3rd and the
                        // 6th, the 3rd has a count of 1 and is skipped; only the 6th sends.
                        if (addPermits == 0)
                        {   // If not additional permit, then send Notify email
                            // For visit permits the first numeric argument is 3 in both queries;
                            // notification recipients get 44 as the second one and lead users get
                            // 46.
                            SendPermitWithSMSAudit emailSent = new SendPermitWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, userId, visitPermitId, 3, 44, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentemail++;
                        }
                        // Rows are counted here only when the lead-user query below cannot return
                        // the same permit, because the flag is off or there is no lead user. A row
                        // is counted whether or not an email went out.
                        if (!userNotify.Value || leadUserId.Equals(Guid.Empty))
                            sent++;
                    }
                    rdr.Close();
                }

                // Returns one row per visit permit in the window whose permit notifies on expiry
                // and which has a lead user; the IS NOT NULL filter makes the GetGuid on column 1
                // below safe.
                cmd = new SqlCommand(String.Format(@"SELECT [VisitPermit].[VisitPermitId], [VisitPermit].[LeadUserId],
                    (SELECT COUNT(*) FROM [{0}].[dbo].[VisitPermit] UPC WHERE [UPC].[VisitId] = [VisitPermit].[VisitId] AND [UPC].[PermitId] = [Permit].[PermitId] AND [UPC].[EndDate] > [VisitPermit].[EndDate]) FROM [{0}].[dbo].[VisitPermit]                    
                    INNER JOIN [{0}].[dbo].[PermitVersion] ON [PermitVersion].[PermitVersionId] = [VisitPermit].[PermitVersionId]
                    INNER JOIN [{0}].[dbo].[Permit] ON [Permit].[PermitId] = [PermitVersion].[PermitId]
                    WHERE [VisitPermit].[EndDate] > '{1:yyyyMMdd}' AND DATEADD(day, [Permit].[ExpiryWarning], '{2:yyyyMMdd}') > [VisitPermit].[EndDate]
                    AND [Permit].[NotifyUserOnExpiry] = 'TRUE' AND [VisitPermit].[LeadUserId] IS NOT NULL"
                    , quotedDatabase, DateTime.Today, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Guid visitPermitId = rdr.GetGuid(0);
                        Guid leadUserId = rdr.GetGuid(1);
                        int addPermits = rdr.GetInt32(2);
                        if (addPermits == 0)
                        {   // If not additional permit, then send Notify email
                            SendPermitWithSMSAudit emailSent = new SendPermitWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, leadUserId, visitPermitId, 3, 46, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentvisemail++;
                        }
                        // Every row returned here is counted, including later-ending ones that
                        // sent nothing.
                        sent++;
                    }
                    rdr.Close();
                }

                // The three counters start at zero for this section, so the visit figures are
                // logged only when at least one row was processed.
                if (sent > 0)
                {
                    Log.LogMessage(2, String.Format("Processed {0} Visit Permits.", sent), EventLogEntryType.Information);
                    Log.LogMessage(2, String.Format("{0} Email Sent. {1} Visitor Email Sent.", sentemail, sentvisemail), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                // A failure part way through stops the rest of the visit section; the user and
                // company sections still run.
                Log.LogMessage(3, Database + " - Exception: " + ex.Message, EventLogEntryType.Error);
            }

            try
            {
                // Same shape as the visit query, but the holder column is UserPermit.UserId and
                // the later-permit COUNT is grouped by user and permit.
                cmd = new SqlCommand(String.Format(@"SELECT [UserPermit].[UserPermitId], [PermitNotification].[UserId], [Permit].[NotifyUserOnExpiry], [UserPermit].[UserId],
                    (SELECT COUNT(*) FROM [{0}].[dbo].[UserPermit] UPC WHERE [UPC].[UserId] = [UserPermit].[UserId] AND [UPC].[PermitId] = [Permit].[PermitId] AND [UPC].[EndDate] > [UserPermit].[EndDate]) FROM [{0}].[dbo].[UserPermit]                                       
                    INNER JOIN [{0}].[dbo].[PermitVersion] ON [PermitVersion].[PermitVersionId] = [UserPermit].[PermitVersionId]
                    INNER JOIN [{0}].[dbo].[Permit] ON [Permit].[PermitId] = [PermitVersion].[PermitId]
                    INNER JOIN [{0}].[dbo].[PermitNotification] ON [PermitNotification].[PermitId] = [Permit].[PermitId] AND [PermitNotification].[OnExpiry] = 1
                    WHERE [UserPermit].[EndDate] > '{1:yyyyMMdd}' AND DATEADD(day, [Permit].[ExpiryWarning], '{2:yyyyMMdd}') > [UserPermit].[EndDate]"
                    , quotedDatabase, DateTime.Today, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // The counters are reset here and at the second reader, so each section logs
                    // only its own figures.
                    sent = 0;
                    sentemail = 0;
                    while (rdr.Read())
                    {
                        Guid userPermitId = rdr.GetGuid(0);
                        Guid userId = rdr.GetGuid(1);
                        bool? userNotify = !rdr.IsDBNull(2) ? rdr.GetBoolean(2) : false;
                        Guid leadUserId = !rdr.IsDBNull(3) ? rdr.GetGuid(3) : Guid.Empty;
                        int addPermits = rdr.GetInt32(4);
                        if (addPermits == 0)
                        {   // If not additional permit, then send Notify email
                            // User permits pass 1 as the first numeric argument, where visit
                            // permits pass 3 and company permits pass 2.
                            SendPermitWithSMSAudit emailSent = new SendPermitWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, userId, userPermitId, 1, 44, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentemail++;
                        }
                        if (!userNotify.Value || leadUserId.Equals(Guid.Empty))
                            sent++;
                    }
                }

                // Sends to the permit's own UserId when the permit notifies on expiry, with the
                // same window and latest-permit rule as the first user query.
                cmd = new SqlCommand(String.Format(@"SELECT [UserPermit].[UserPermitId], [UserPermit].[UserId],
                    (SELECT COUNT(*) FROM [{0}].[dbo].[UserPermit] UPC WHERE [UPC].[UserId] = [UserPermit].[UserId] AND [UPC].[PermitId] = [Permit].[PermitId] AND [UPC].[EndDate] > [UserPermit].[EndDate]) FROM [{0}].[dbo].[UserPermit]                                       
                    INNER JOIN [{0}].[dbo].[PermitVersion] ON [PermitVersion].[PermitVersionId] = [UserPermit].[PermitVersionId]
                    INNER JOIN [{0}].[dbo].[Permit] ON [Permit].[PermitId] = [PermitVersion].[PermitId]
                    WHERE [UserPermit].[EndDate] > '{1:yyyyMMdd}' AND DATEADD(day, [Permit].[ExpiryWarning], '{2:yyyyMMdd}') > [UserPermit].[EndDate]
                    AND [Permit].[NotifyUserOnExpiry] = 'TRUE' "
                    , quotedDatabase, DateTime.Today, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    sentvisemail = 0;
                    while (rdr.Read())
                    {
                        Guid userPermitId = rdr.GetGuid(0);
                        Guid userId = rdr.GetGuid(1);
                        int addPermits = rdr.GetInt32(2);
                        if (addPermits == 0)
                        {   // If not additional permit, then send Notify email
                            SendPermitWithSMSAudit emailSent = new SendPermitWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, userId, userPermitId, 1, 46, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentvisemail++;
                        }
                        sent++;
                    }
                }

                if (sent > 0)
                {
                    Log.LogMessage(2, String.Format("Processed {0} Visitor Permits.", sent), EventLogEntryType.Information);
                    Log.LogMessage(2, String.Format("{0} Email Sent. {1} Visitor Email Sent.", sentemail, sentvisemail), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Log.LogMessage(3, Database + " - Exception: " + ex.Message, EventLogEntryType.Error);
            }

            try
            {
                // Company permits follow the same pattern; the later-permit COUNT is grouped by
                // company and permit, and the lead user comes from CompanyPermit.LeadUserId.
                cmd = new SqlCommand(String.Format(@"SELECT [CompanyPermit].[CompanyPermitId], [PermitNotification].[UserId], [Permit].[NotifyUserOnExpiry], [CompanyPermit].[LeadUserId],
                    (SELECT COUNT(*) FROM [{0}].[dbo].[CompanyPermit] CPC WHERE [CPC].[CompanyId] = [CompanyPermit].[CompanyId] AND [CPC].[PermitId] = [Permit].[PermitId] AND [CPC].[EndDate] > [CompanyPermit].[EndDate]) FROM [{0}].[dbo].[CompanyPermit]                                       
                    INNER JOIN [{0}].[dbo].[PermitVersion] ON [PermitVersion].[PermitVersionId] = [CompanyPermit].[PermitVersionId]
                    INNER JOIN [{0}].[dbo].[Permit] ON [Permit].[PermitId] = [PermitVersion].[PermitId]
                    INNER JOIN [{0}].[dbo].[PermitNotification] ON [PermitNotification].[PermitId] = [Permit].[PermitId] AND [PermitNotification].[OnExpiry] = 1
                    WHERE [CompanyPermit].[EndDate] > '{1:yyyyMMdd}' AND DATEADD(day, [Permit].[ExpiryWarning], '{2:yyyyMMdd}') > [CompanyPermit].[EndDate]"
                    , quotedDatabase, DateTime.Today, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    sent = 0;
                    sentemail = 0;
                    while (rdr.Read())
                    {
                        Guid companyPermitId = rdr.GetGuid(0);
                        Guid userId = rdr.GetGuid(1);
                        bool? userNotify = !rdr.IsDBNull(2) ? rdr.GetBoolean(2) : false;
                        Guid leadUserId = !rdr.IsDBNull(3) ? rdr.GetGuid(3) : Guid.Empty;
                        int addPermits = rdr.GetInt32(4);
                        if (addPermits == 0)
                        {   // If not additional permit, then send Notify email
                            SendPermitWithSMSAudit emailSent = new SendPermitWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, userId, companyPermitId, 2, 44, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentemail++;
                        }
                        if (!userNotify.Value || leadUserId.Equals(Guid.Empty))
                            sent++;
                    }
                }

                // Only company permits that have a lead user are returned, so column 1 is never
                // NULL when read.
                cmd = new SqlCommand(String.Format(@"SELECT [CompanyPermit].[CompanyPermitId], [CompanyPermit].[LeadUserId],
                    (SELECT COUNT(*) FROM [{0}].[dbo].[CompanyPermit] CPC WHERE [CPC].[CompanyId] = [CompanyPermit].[CompanyId] AND [CPC].[PermitId] = [Permit].[PermitId] AND [CPC].[EndDate] > [CompanyPermit].[EndDate]) FROM [{0}].[dbo].[CompanyPermit]                                       
                    INNER JOIN [{0}].[dbo].[PermitVersion] ON [PermitVersion].[PermitVersionId] = [CompanyPermit].[PermitVersionId]
                    INNER JOIN [{0}].[dbo].[Permit] ON [Permit].[PermitId] = [PermitVersion].[PermitId]
                    WHERE [CompanyPermit].[EndDate] > '{1:yyyyMMdd}' AND DATEADD(day, [Permit].[ExpiryWarning], '{2:yyyyMMdd}') > [CompanyPermit].[EndDate]
                    AND [Permit].[NotifyUserOnExpiry] = 'TRUE' AND [CompanyPermit].[LeadUserId] IS NOT NULL"
                    , quotedDatabase, DateTime.Today, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    sentvisemail = 0;
                    while (rdr.Read())
                    {
                        Guid companyPermitId = rdr.GetGuid(0);
                        Guid leadUserId = rdr.GetGuid(1);
                        int addPermits = rdr.GetInt32(2);
                        if (addPermits == 0)
                        {   // If not additional permit, then send Notify email
                            SendPermitWithSMSAudit emailSent = new SendPermitWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, leadUserId, companyPermitId, 2, 46, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentvisemail++;
                        }
                        sent++;
                    }
                }

                if (sent > 0)
                {
                    Log.LogMessage(2, String.Format("Processed {0} Company Permits.", sent), EventLogEntryType.Information);
                    Log.LogMessage(2, String.Format("{0} Email Sent. {1} Visitor Email Sent.", sentemail, sentvisemail), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Log.LogMessage(3, Database + " - Exception: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Sends document expiry emails in three passes. The first goes to DocumentTypeNotification
        /// users with NotificationValue 1. The second goes to users linked through UserDocument,
        /// and to their company when they have one. The third goes to companies linked through
        /// CompanyDocument. The last two run only when the document type's NotifyUserOnExpiry is
        /// TRUE. All three share one try block, so a failure in one skips the passes after it.
        /// Unlike permits, ExpiryDate may equal today: with a warning of 30 and today the 1st,
        /// expiry dates from the 1st through the 30th qualify. There is no latest-only filter here.
        /// </summary>
        private void CheckDocumentExpiry(string Database, SqlConnection con)
        {
            int sent = 0;
            int sentemail = 0;
            int sentvisemail = 0;

            SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(con.ConnectionString);
            csBuilder["Initial Catalog"] = Database;
            // Builds the same metadata-wrapped per-database connection string that
            // CheckPermitExpiry builds, here for SendDocumentWithSMSAudit.
            string databaseConn = string.Format("metadata=res://*/;provider=System.Data.SqlClient;provider connection string=\"{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True\"", csBuilder.ConnectionString);
            string quotedDatabase = Database.Replace("]", "]]");

            // Stays empty when no WebsiteAlias row exists; a failure here reaches the caller's
            // per-database catch.
            string alias = string.Empty;
            SqlCommand cmd = new SqlCommand("SELECT [Value] FROM [" + quotedDatabase + "].[dbo].[DatabaseSetting] WHERE [Setting] = 'WebsiteAlias' ", con);
            using (SqlDataReader rdr = cmd.ExecuteReader())
            {
                if (rdr.Read())
                    alias = rdr.GetString(0);
            }

            try
            {
                cmd = new SqlCommand(String.Format(@"SELECT [{0}].[dbo].[Document].[DocumentId], [{0}].[dbo].[DocumentTypeNotification].[UserId]
                            FROM [{0}].[dbo].[Document] 
                            INNER JOIN [{0}].[dbo].[DocumentType] ON [{0}].[dbo].[Document].[DocumentTypeId] = [{0}].[dbo].[DocumentType].[DocumentTypeId] 
                            INNER JOIN [{0}].[dbo].[DocumentTypeNotification] ON [DocumentType].[DocumentTypeId] = [DocumentTypeNotification].[DocumentTypeId]
                            WHERE [{0}].[dbo].[Document].[ExpiryDate] IS NOT NULL
                            AND [{0}].[dbo].[DocumentTypeNotification].[NotificationValue] = 1
                            AND [{0}].[dbo].[Document].[ExpiryDate] >= '{1:yyyyMMdd}'
                            AND DATEADD(day, [{0}].[dbo].[DocumentType].[ExpiryWarning], '{1:yyyyMMdd}') > [{0}].[dbo].[Document].[ExpiryDate]"
                    , quotedDatabase, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Guid documentId = rdr.GetGuid(0);
                        Guid userId = rdr.GetGuid(1);
                        // The boolean argument is true in the calls that pass a user id and false
                        // in the calls that pass a company id.
                        SendDocumentWithSMSAudit emailSent = new SendDocumentWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, userId, true, documentId, 74, 0, true, Guid.Empty);
                        if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                        else sentemail++;
                        sent++;
                    }
                    rdr.Close();
                }

                if (sent > 0)
                {
                    Log.LogMessage(2, String.Format("Processed {0} Documents.", sent), EventLogEntryType.Information);
                    // Only sent is reset between passes; sentemail and sentvisemail build up
                    // across all three and are logged together at the end.
                    sent = 0;
                }

                cmd = new SqlCommand(String.Format(@"SELECT [{0}].[dbo].[Document].[DocumentId], [{0}].[dbo].[User].[UserId], [{0}].[dbo].[User].[CompanyId]  FROM [{0}].[dbo].[User] 
                            INNER JOIN [{0}].[dbo].[UserDocument] ON [UserDocument].[UserId] = [User].[UserId]
							INNER JOIN [{0}].[dbo].[Document] ON [Document].[DocumentId] = [UserDocument].[DocumentId]
                            INNER JOIN [{0}].[dbo].[DocumentType] ON [{0}].[dbo].[Document].[DocumentTypeId] = [{0}].[dbo].[DocumentType].[DocumentTypeId] 
                            WHERE [{0}].[dbo].[Document].[ExpiryDate] IS NOT NULL
							AND [{0}].[dbo].[DocumentType].[NotifyUserOnExpiry] = 'TRUE'
                            AND [{0}].[dbo].[Document].[ExpiryDate] >= '{1:yyyyMMdd}'
                            AND DATEADD(day, [{0}].[dbo].[DocumentType].[ExpiryWarning], '{1:yyyyMMdd}') > [{0}].[dbo].[Document].[ExpiryDate]"
                    , quotedDatabase, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Guid documentId = rdr.GetGuid(0);
                        Guid userId = rdr.GetGuid(1);
                        // Each user-document row counts toward sentvisemail once for the user and
                        // can count a second time for the user's company.
                        SendDocumentWithSMSAudit emailSent = new SendDocumentWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, userId, true, documentId, 76, 0, true, Guid.Empty);
                        if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                        else sentvisemail++;
                        // A user with no CompanyId gets only the user email; otherwise the company
                        // gets a second email with the same 77 value that the company-document
                        // pass uses.
                        if (!rdr.IsDBNull(2))
                        {
                            emailSent = new SendDocumentWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, rdr.GetGuid(2), false, documentId, 77, 0, true, Guid.Empty);
                            if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                            else sentvisemail++;
                        }
                        sent++;
                    }
                    rdr.Close();
                }

                if (sent > 0)
                {
                    Log.LogMessage(2, String.Format("Processed {0} User Documents.", sent), EventLogEntryType.Information);
                    sent = 0;
                }

                cmd = new SqlCommand(String.Format(@"SELECT [{0}].[dbo].[Document].[DocumentId], [{0}].[dbo].[CompanyDocument].[CompanyId] FROM [{0}].[dbo].[CompanyDocument] 
							INNER JOIN [{0}].[dbo].[Document] ON [Document].[DocumentId] = [CompanyDocument].[DocumentId]
                            INNER JOIN [{0}].[dbo].[DocumentType] ON [{0}].[dbo].[Document].[DocumentTypeId] = [{0}].[dbo].[DocumentType].[DocumentTypeId] 
                            WHERE [{0}].[dbo].[Document].[ExpiryDate] IS NOT NULL
							AND [{0}].[dbo].[DocumentType].[NotifyUserOnExpiry] = 'TRUE'
                            AND [{0}].[dbo].[Document].[ExpiryDate] >= '{1:yyyyMMdd}'
                            AND DATEADD(day, [{0}].[dbo].[DocumentType].[ExpiryWarning], '{1:yyyyMMdd}') > [{0}].[dbo].[Document].[ExpiryDate]"
                    , quotedDatabase, DateTime.Today), con);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Guid documentId = rdr.GetGuid(0);
                        Guid companyId = rdr.GetGuid(1);
                        // Passes the company id in the recipient position with false, like the
                        // company branch of the user-document pass.
                        SendDocumentWithSMSAudit emailSent = new SendDocumentWithSMSAudit(databaseConn, ServiceSettings.SendEmailSetting.SkyVisitorURL, alias, companyId, false, documentId, 77, 0, true, Guid.Empty);
                        if (!emailSent.EmailSent) Log.LogMessage(3, emailSent.ErrorMessage, EventLogEntryType.Error);
                        else sentvisemail++;
                        sent++;
                    }
                    rdr.Close();
                }

                if (sent > 0)
                {
                    Log.LogMessage(2, String.Format("Processed {0} Company Documents.", sent), EventLogEntryType.Information);
                    sent = 0;
                }

                // The combined totals are logged only when at least one email was sent in any of
                // the three passes.
                if (sentemail > 0 || sentvisemail > 0)
                {
                    Log.LogMessage(2, String.Format("{0} Email Sent. {1} Visitor\\Company Email Sent.", sentemail, sentvisemail), EventLogEntryType.Information);
                }
            }
            catch (Exception ex)
            {
                Log.LogMessage(3, Database + " - Exception: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Reads WebURL, RefreshRate and LogLevel from the SkyVisitorEmailSender registry settings,
        /// using each current value as the default when the entry is absent. Start calls it once,
        /// so a changed registry value takes effect only on the next call.
        /// </summary>
        public void ReadSettings()
        {
            ServiceSettings.SendEmailSetting.SkyVisitorURL = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorEmailSender", "WebURL", ServiceSettings.SendEmailSetting.SkyVisitorURL));
            ServiceSettings.SendEmailSetting.RefreshRate = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorEmailSender", "RefreshRate", ServiceSettings.SendEmailSetting.RefreshRate));
            ServiceSettings.SendEmailSetting.LogLevel = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorEmailSender", "LogLevel", ServiceSettings.SendEmailSetting.LogLevel));
        }

        public void Start(bool RunningAsService)
        {
            ReadSettings();

            // Created after ReadSettings so it picks up the LogLevel read from the registry.
            Log = new Logging(ServiceSettings.SendEmailSetting.LogLevel, "SkyVisitorEmailSender", RunningAsService);

            Log.LogMessage(2, "Starting...", EventLogEntryType.Information);

            // Create a timer 
            _eventTimer = new System.Timers.Timer();
            // Set the Interval to 3 seconds (3000 milliseconds).
            _eventTimer.Interval = 3000;
            // Only the first pass uses the three-second delay; after that OnTimedEvent sets the
            // interval at the end of each pass.
            _eventTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
            _eventTimer.Enabled = true;
        }

        public void Stop()
        {
            // Requires a prior Start, because Log and _eventTimer are null until then.
            Log.LogMessage(2, "Stopping...", EventLogEntryType.Information);

            _eventTimer.Enabled = false;

            // A new delegate for the same instance and method counts as equal, so this removes the
            // handler Start added. A pass already running still finishes and re-enables the timer,
            // but with no handler attached no further pass runs.
            _eventTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnTimedEvent);
        }
    }

}

/*
 * Links an access-control server, reached through the Net2 OemClient, with a visitor web service
 * and its SQL database. The constructor loads settings from the registry. Start arms a timer whose
 * handler logs in again whenever the session is missing or stale and refreshes the domain details
 * and query definitions hourly. Each tick can then push today's visitor PINs or tokens, remove
 * disabled users, and upload new access events past a last-event ID kept in the registry, with
 * rejected events kept in isolated storage for retry. Stop cancels the shared token and detaches
 * the handler. Outside service mode, ShowMenu gives a console for settings, connection tests and
 * service control.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using FoxGeneric.Classes;
using FenraFen;
using Microsoft.Win32;
using Paxton.Net2.OemClientLibrary;
using SkyVisitorServiceLibrary;
using SkyVisitorServiceLibrary.Helpers;
using SkyVisitorServiceLibrary.Interfaces;

namespace FoxPaxtonWinService
{
    /// <summary>
    /// Keeps all connection settings, the live OemClient session, cached domain and query objects
    /// and the timer state in instance fields that the timer handler reads and updates on every
    /// tick.
    /// </summary>
    class PaxtonIntegrationApp
    {
        /// <summary>
        /// Age in minutes after which NewLoginRequired forces a fresh operator logon, even if the
        /// client still reports a logged-on operator.
        /// </summary>
        const int LOGON_TIMEOUT_MINS = 5;

        /// <summary>
        /// Static, so the timer is shared by every instance; Start replaces it and Stop assumes
        /// Start has already created it.
        /// </summary>
        private static System.Timers.Timer eventTimer;
        /// <summary>
        /// Replaced on every PaxtonLogin call and passed to PaxtonHelper, so the helper and this
        /// class always use the most recent session.
        /// </summary>
        private OemClient OemClient;

        private string _paxtonServer = string.Empty;
        private int _paxtonPort = 8025;
        private string _paxtonOperatorUsername = "SkyVisitor";
        private string _paxtonOperatorPassword = "net2";

        private string _domainForWebservice = string.Empty;
        private string _webServiceURL = "http://www.webservice.example";
        private string _acuSerialNumber = string.Empty;

        private DomainDetails _domainDetails;
        private PaxtonQuery _paxtonQuery;
        private PaxtonACU _paxtonACU;
        /// <summary>
        /// Operator key matched by name in PaxtonLogin; stays 0 until an authentication succeeds.
        /// </summary>
        private int _paxtonOperatorID = 0;

        /// <summary>
        /// Polling interval in seconds. The constructor and EnterSetting raise values of zero or
        /// less to 1, and the timer interval is this value times 1000.
        /// </summary>
        private int _refreshRate = 60;
        /// <summary>
        /// Verbosity threshold for LogMessage: 0 turns logging off, otherwise messages at or below
        /// this level are written.
        /// </summary>
        private int _logLevel = 0;

        private bool _CheckEvents = true;
        private bool _DeleteDisabledUsers = false;
        private bool _UpdateUserTokens = false;
        private string _PaxtonDepartment = "";
        //expected length of visit in days when updating Paxton tokens, 0 = No restriction
        private int _MaxLongRunningLengthDays = 0;

        /// <summary>
        /// Name of the isolated-storage file that holds, as XML with schema, the events the web
        /// service rejected, so they can be sent again on the next tick.
        /// </summary>
        private string _rejectedRecordsFile = "RejectedRecords";
        private bool _runAsService = false;

        /// <summary>
        /// Local time of the last successful domain lookup; the timer handler repeats the lookup
        /// once this is more than an hour old.
        /// </summary>
        private DateTime LastSkyVisitorCheck;
        #region membership variables

        // Create a new EventLog object.
        private EventLog _eventLog = new EventLog();
        /// <summary>
        /// Per-user, per-assembly store, so the rejected-records file belongs to whichever account
        /// runs the process, service or console.
        /// </summary>
        private IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForAssembly();
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE where every setting and the last event ID are
        /// read and written.
        /// </summary>
        private string _subKey = "SOFTWARE\\SkyPaxton";

        /// <summary>
        /// UTC time of the last successful authentication; null means no logon yet, which
        /// NewLoginRequired treats as needing one.
        /// </summary>
        private DateTime? _LastPaxtonLogonUTC = null;

        /// <summary>
        /// Entity Framework connection string template; the domain's plain SQL connection string is
        /// put in place of {0}, and MultipleActiveResultSets lets several readers share one
        /// connection.
        /// </summary>
        private string EFConnectionStringFormat = "metadata=res://*/Fox.csdl|res://*/Fox.ssdl|res://*/Fox.msl;provider=System.Data.SqlClient;provider connection string=\"{0};Persist Security Info=True;MultipleActiveResultSets=True\"";
        #endregion membership variables

        /// <summary>
        /// Configures the event log source first so LogMessage works during ReadSettings, then
        /// reads the registry settings. Only in service mode does it log in at once; in console
        /// mode the first login happens in a menu test or in a timer tick.
        /// </summary>
        public PaxtonIntegrationApp(bool RunAsService)
        {
            _eventLog.Source = "SkyVisitorPaxtonIntegrationService";
            _eventLog.Log = "Application";
            _runAsService = RunAsService;

            ReadSettings();

            // A zero or negative rate would give a timer interval of zero or less, so it is
            // clamped to one second.
            if (_refreshRate <= 0) _refreshRate = 1;

            if (RunAsService)
            {
                if (!PaxtonLogin())
                {
                    LogMessage(3, "Failed to log into the Paxton system", EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Opens a new client session and authenticates as the configured operator. Success is
        /// decided by the client's IsOperatorLoggedOn flag after the loop, not by the
        /// authentication result, and the flag is checked even when no operator list comes back.
        /// </summary>
        public bool PaxtonLogin()
        {
            // A new client is created on every call, including re-logins from the timer, so any
            // earlier session object is dropped here.
            OemClient = new OemClient(_paxtonServer, _paxtonPort);
            PaxtonHelper.ExternalOEMClient = null; // To allow creation of New OemClient.
            PaxtonHelper.ExternalOEMClient = OemClient;
            PaxtonHelper.SetDepartment(_PaxtonDepartment);

            // Operator names are compared after ToUpper, so "skyvisitor" matches "SkyVisitor". If
            // several operators share the name, each one is tried in turn.
            IOperators operators = OemClient.GetListOfOperators();

            if (operators != null)
            {
                foreach (KeyValuePair<int, string> user in operators.UsersDictionary())
                {
                    if (user.Value.ToUpper() == _paxtonOperatorUsername.ToUpper())
                    {
                        Dictionary<string, int> result = OemClient.AuthenticateUser(user.Key, _paxtonOperatorPassword);

                        if (result == null)
                            LogMessage(3, "Paxton Authentication Failed", EventLogEntryType.Warning);
                        else
                        {
                            LogMessage(1, "Paxton Authentication Successful", EventLogEntryType.Information);
                            // The operator ID and logon time are recorded only on success, so a
                            // failed re-login leaves _LastPaxtonLogonUTC unchanged and the next
                            // tick tries again.
                            _paxtonOperatorID = user.Key;
                            _LastPaxtonLogonUTC = DateTime.UtcNow;
                        }
                    }
                }
            }


            // Checked after the loop so that a missing operator list, an unmatched name and a
            // rejected password all end here with false.
            if (!OemClient.IsOperatorLoggedOn)
            {
                LogMessage(3, "Unable to verify Paxton user name or password", EventLogEntryType.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// One cancellation source shared by every task a tick starts; Stop cancels it and Start
        /// replaces it.
        /// </summary>
        private CancellationTokenSource _TokenSource = new CancellationTokenSource();

        /// <summary>
        /// Download the latest events from the Paxton database and store them  in a record in SkyVisitor
        /// Every X seconds
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // The timer is disabled while a tick runs so slow work cannot overlap with the next
            // Elapsed event; the finally block turns it back on with whatever interval was set.
            eventTimer.Enabled = false;
            try
            {
                // OemClient is set only by PaxtonLogin, so ticks do nothing until a login has been
                // tried at least once.
                if (OemClient == null)
                {
                    return;
                }

                // A session older than LOGON_TIMEOUT_MINS is renewed even if it still reports
                // logged on. If the login fails, the tick ends and the interval is left unchanged.
                if (!OemClient.IsOperatorLoggedOn || NewLoginRequired())
                {
                    if (!PaxtonLogin())
                    {
                        return;
                    }
                }

                // The domain details are fetched when they are null, which EnterSetting forces, or
                // when an hour has passed since the last success. On a failed lookup
                // LastSkyVisitorCheck is not updated, so the next tick tries again.
                try
                {
                    //Lookup ACU and Query for Third party interface every 60 minutes
                    if (_domainDetails == null || LastSkyVisitorCheck.AddHours(1) < DateTime.Now)
                    {
                        LogMessage(1, "Checking SkyVisitor Login", EventLogEntryType.Information);

                        // The query and ACU definitions are rebuilt only when the domain exists;
                        // otherwise the objects from an earlier successful lookup stay in use.
                        _domainDetails = new DomainDetails(_domainForWebservice,
                            new System.Collections.Specialized.StringCollection { _webServiceURL }, testDomain: true);

                        if (_domainDetails.DomainExists)
                        {
                            LastSkyVisitorCheck = DateTime.Now;
                            LogMessage(1, "Checking Paxton query and ACU", EventLogEntryType.Information);
                            _paxtonQuery = new PaxtonQuery(_domainForWebservice, _domainDetails.ConnectionString, 
                                _domainDetails.Url, _domainDetails.WebsiteAlias, "0");

                            _paxtonACU = new PaxtonACU(_domainForWebservice, _domainDetails.ConnectionString, 
                                _domainDetails.Url, _domainDetails.WebsiteAlias);
                        }
                    }

                    // Token updates and disabled-user removal run only when the rate is above one
                    // second, so a one-second rate leaves the tick for event download alone.
                    if (_domainDetails.DomainExists)
                    {
                        int NewRefreshRate = _refreshRate;
                        var taskList = new List<Task<bool>>();
                        Task<int> checkEvtTask = null;

                        if (_UpdateUserTokens && NewRefreshRate > 1)
                        {
                            taskList.Add(UpdateUserTokens(_TokenSource.Token));
                        }

                        if (_DeleteDisabledUsers && NewRefreshRate > 1)
                        {
                            taskList.Add(DeleteDisabledUsers(_TokenSource.Token));
                        }

                        // The event download starts alongside the other tasks, but its result is
                        // awaited last, after the token and deletion tasks have finished.
                        if (_CheckEvents)
                        {
                            checkEvtTask = CheckEventsAsync(_TokenSource.Token);
                        }

                        if (taskList.Count() > 0)
                        {
                            var t = taskList.ToArray();
                            Task.WaitAll(t);
                        }

                        //Wait for event download after setting up paxton data
                        if (checkEvtTask != null)
                        {
                            // CheckEvents returns 1 when a full batch came back, so the next tick
                            // runs after one second to drain a backlog; otherwise it returns the
                            // configured rate. For example, a rate of 60 gives an interval of
                            // 60000 ms.
                            Task.WaitAll(checkEvtTask);
                            NewRefreshRate = checkEvtTask.Result;
                        }

                        eventTimer.Interval = NewRefreshRate * 1000;
                    }
                    else
                        eventTimer.Interval = _refreshRate * 1000;
                }
                catch (Exception ex)
                {
                    LogMessage(3, ex.Message, EventLogEntryType.Error);
                    // Any failure, including an AggregateException from Task.WaitAll, sets a fixed
                    // 60-second retry interval whatever the configured rate is.
                    eventTimer.Interval = 1000 * 60;
                }
            }
            finally
            {
                // Re-enabling here runs even after the early returns above, so a failed login or a
                // missing client does not stop polling.
                eventTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true when there has been no logon yet or when the last one is more than
        /// LOGON_TIMEOUT_MINS old. For example, a logon at 10:00 UTC checked at 10:06 gives 6
        /// minutes, which is more than 5, so it returns true.
        /// </summary>
        private bool NewLoginRequired()
        {
            bool NewLogInRequired = false;

            if (_LastPaxtonLogonUTC == null)
            {
                return true;
            }

            // Subtracting from a nullable gives a nullable span, hence the ?. access; the null
            // case has already returned above.
            if (((DateTime.UtcNow - _LastPaxtonLogonUTC)?.TotalMinutes) > LOGON_TIMEOUT_MINS)
            {
                return true;
            }            

            return NewLogInRequired;
        }

        /// <summary>
        /// Update and send the tokens to the Pxton system
        /// </summary>
        /// <returns></returns>
        private async Task<bool> UpdateUserTokens(System.Threading.CancellationToken token)
        {
            bool DataSent = false;

            // A task started while the session is down returns false at once without touching the
            // database.
            if (!OemClient.IsOperatorLoggedOn)
            {
                LogMessage(1, "No Paxton Operator Logged On", EventLogEntryType.Error);
                return DataSent;
            }
            
            LogMessage(1, "Checking for New Paxton Tokens", EventLogEntryType.Information);
            if (!String.IsNullOrEmpty(_domainDetails.ConnectionString))
            {
                //========Token Code
                try
                {
                    // One SQL connection serves both the read of today's fields and the send step.
                    // The domain name is passed as the database so the SQL helper can qualify its
                    // query.
                    using (SqlConnection con = new SqlConnection(_domainDetails.ConnectionString))
                    {
                        con.Open();
                        //sky visitor webservices will getusercustomfield data multiple times,
                        //once for every configured token data field, sending the domain name through 
                        //saves the webservice looking it up every time
                        string database = _domainDetails.Name;
                        // A null list means the read failed. It is still passed on, and
                        // SendDatatoPaxton then skips the user clean-up for this tick.
                        List<PaxtonCurrentCustomFieldData> newPaxtonFields =
                            await GetCurrentPaxtonFields(database, con,
                            _MaxLongRunningLengthDays);

                        if (newPaxtonFields != null)
                        {
                            LogMessage(1, String.Format("Current Tokens Count: {0}", newPaxtonFields.Count), EventLogEntryType.Information);
                        }

                        // The Entity Framework context is built from the same connection string
                        // through EFConnectionStringFormat and lives only for the send step.
                        using (var db = new Fox.ORM.BriroTo(String.Format(EFConnectionStringFormat, _domainDetails.ConnectionString)))
                        {
                            DataSent = await SendDatatoPaxton(db, database, con, newPaxtonFields, token);
                        }

                        con.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged at level 1 as Information, so they appear at every enabled
                    // log level; the method then returns false.
                    LogMessage(1, "UpdateUserTokens Error: " + ex.Message, EventLogEntryType.Information);
                }
                //========End Token Code
            }
            else
            {
                LogMessage(1, "No connection string", EventLogEntryType.Information);
            }


            return DataSent;
        }


        /// <summary>
        /// Reads today's token rows. Columns 12 and 13 may be null, and the other columns are read
        /// as non-null. Any exception is logged and null is returned, so a partial list is never
        /// taken for the whole day.
        /// </summary>
        private async Task<List<PaxtonCurrentCustomFieldData>> GetCurrentPaxtonFields(string database, SqlConnection con,
            int? MaxLongRunningLengthDays = null)
        {
            // Rows are filtered while reading. Single visits are always kept, and recurring visits
            // only on the days they recur.
            List<PaxtonCurrentCustomFieldData> newFields = new List<PaxtonCurrentCustomFieldData>();
            SqlDataReader reader = null;

            try
            {
                string sql = PaxtonServiceSQLHelper.GetCurrentPaxtonFieldsSql(database, MaxLongRunningLengthDays);

                SqlCommand cmd = new SqlCommand(sql, con);

                reader = await cmd.ExecuteReaderAsync();

                // Reads are synchronous after the asynchronous execute, so the loop blocks the
                // calling thread while it walks the rows.
                while (reader.Read())
                {
                    PaxtonCurrentCustomFieldData newItem = new PaxtonCurrentCustomFieldData()
                    {
                        LocationId = reader.GetInt32(0),
                        UserId = reader.GetGuid(1),
                        FirstName = reader.GetString(2),
                        LastName = reader.GetString(3),
                        EmailAddress = reader.GetString(4),
                        PhoneNumber = reader.GetString(5),
                        CustomFieldDataType = reader.GetInt32(6),
                        DataValue = reader.GetString(7),
                        DataCaption = reader.GetString(8),
                        DataSource = reader.GetString(9),
                        ExpectedTime = reader.GetDateTime(10),
                        EndTime = reader.GetDateTime(11),
                        RecurrenceEndDate = reader.IsDBNull(12) ? null : (DateTime?)reader.GetDateTime(12),
                        RecurrenceDayFrequency = reader.IsDBNull(13) ? null : (int?)reader.GetInt32(13)

                    };

                    //Lets send data back even if we don't find a user, so that we can remove from Paxton
                    bool AddVisit = true;
                    // Both recurrence columns must be present for a row to count as recurring; if
                    // either is null the row is kept as a one-off visit.
                    if (newItem.RecurrenceEndDate != null && newItem.RecurrenceDayFrequency != null)
                    {
                        // Number of whole days from the first expected day to today, measured on
                        // dates only, so times of day do not matter.
                        var visitDay = (DateTime.Now.Date - newItem.ExpectedTime.Date).Days;
                        // The nullable modulo is compared with 0. For example, with a 7-day
                        // frequency the visit is kept on day 14 (14 % 7 = 0) and skipped on day 9
                        // (9 % 7 = 2).
                        AddVisit = visitDay % newItem.RecurrenceDayFrequency == 0;
                    }
                    if (AddVisit)
                    {
                        newFields.Add(newItem);
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage(3, database + " - Exception: " + ex.Message, EventLogEntryType.Error);
                newFields = null;
            }

            // The reader is closed on both the success and exception paths, so the shared
            // connection can be used again by the send step.
            if (reader != null && !reader.IsClosed)
                reader.Close();

            return newFields;
        }



        /// <summary>
        /// Groups the day's rows by visitor, sends one PIN or token per visitor with a time window
        /// and access level, gathers the IDs the client returns, and passes those IDs to the
        /// clean-up.
        /// </summary>
        private async Task<bool> SendDatatoPaxton(Fox.ORM.BriroTo db, string database, SqlConnection con,
            List<PaxtonCurrentCustomFieldData> newPaxtonFields,
            System.Threading.CancellationToken token)
        {
            // Set to true here and not changed later, so the method returns true unless it throws.
            bool DataSent = true;

            List<int> currentPaxtonIds = new List<int>();

            // The client is given the shared cancellation token, so Stop can reach its calls.
            IPaxtonUpdateTokens client = new PaxtonSDK(token);

            if (newPaxtonFields != null && newPaxtonFields.Count > 0)
            {
                // Group by userid
                var groupedUserData =
                    from cf in newPaxtonFields
                    group cf by cf.UserId
                        into userGroup
                    select userGroup;

                // Each send returns a nullable ID; only non-null results are counted as current
                // users for the clean-up.
                var taskList = new List<Task<int?>>();

                LogMessage(2, String.Format("Current Active Visitors on {0}: {1}", database, groupedUserData.Count()), 
                    EventLogEntryType.Information);

                foreach (var userData in groupedUserData)
                {
                    // Type codes above 20 are the credential fields, and type 5 rows are drop-down
                    // values used only to look up the access level.
                    var paxtonFields = userData.Where(u => u.CustomFieldDataType > 20).ToList();
                    var ddFields = userData.Where(u => u.CustomFieldDataType == 5).ToList();

                    if (paxtonFields.Count > 0)
                    {
                        string szAccessLevel = "";
                        //Fix Access Level if ACCESS= is used in access level config
                        string AccesssCF
                            = paxtonFields.Where(p => p.DataSource.StartsWith("ACCESS="))
                                .Select(p => p.DataSource.Substring(7)).FirstOrDefault();
                        // A credential field whose DataSource is "ACCESS=Site Areas" names a
                        // drop-down caption; Substring(7) removes the seven-character prefix,
                        // leaving "Site Areas", whose value gives the access level.
                        if (!String.IsNullOrEmpty(AccesssCF))
                        {
                            szAccessLevel
                                = ddFields.Where(d => d.DataCaption == AccesssCF)
                                    .Select(d => d.DataValue).FirstOrDefault();
                            //this is for drop downs with multiple values
                            if (!String.IsNullOrEmpty(szAccessLevel))
                            {
                                // Multi-select drop-down values are joined with " |", so "Main
                                // |Lab" becomes "Main,Lab".
                                szAccessLevel = szAccessLevel.Replace(" |", ",");
                            }
                        }

                        //data values
                        Guid? UserId = paxtonFields[0].UserId;
                        string FirstName = paxtonFields[0].FirstName;
                        string LastName = paxtonFields[0].LastName;
                        string PhoneNumber = paxtonFields[0].PhoneNumber;
                        string EmailAddress = paxtonFields[0].EmailAddress;
                        string PaxtonData = paxtonFields[0].DataValue;
                        string AccessLevel = szAccessLevel;

                        // Only the first credential field of a visitor is used: type 21 is sent as
                        // a PIN and any other type above 20 as a token.
                        bool IsPin = paxtonFields[0].CustomFieldDataType == 21;
                        string Pin = IsPin ? PaxtonData : "";
                        string Token = !IsPin ? PaxtonData : "";

                        DateTime StartTime = paxtonFields[0].ExpectedTime;
                        DateTime EndTime = paxtonFields[0].EndTime;
                        // A recurring visit keeps only the times of day and moves them to today.
                        // For example, 09:00 to 17:30 on the first visit day becomes today 09:00
                        // to today 17:30.
                        if (paxtonFields[0].RecurrenceEndDate != null && paxtonFields[0].RecurrenceDayFrequency != null)
                        {
                            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                            EndTime = StartTime;
                            StartTime = StartTime.Add(paxtonFields[0].ExpectedTime.TimeOfDay);
                            EndTime = EndTime.Add(paxtonFields[0].EndTime.TimeOfDay);
                        }

                        // The department is set again before each send, because PaxtonHelper is
                        // shared with the deletion task, which also sets it.
                        if (UserId.HasValue)
                        {
                            PaxtonHelper.SetDepartment(_PaxtonDepartment);

                            if (IsPin)
                            {
                                taskList.Add(
                                client.SendPaxtonPin(db, UserId.Value, FirstName, LastName, PhoneNumber, EmailAddress,
                                    Pin, StartTime, EndTime, AccessLevel));
                            }
                            else
                            {
                                taskList.Add(
                                client.SendPaxtonToken(db, UserId.Value, FirstName, LastName, PhoneNumber, EmailAddress,
                                    StartTime, EndTime, AccessLevel, Token, "Unspecified"));
                            }
                        }
                    }
                }

                // All sends run at once and are awaited together; a fault in any one rethrows here
                // and is handled by UpdateUserTokens' catch.
                await Task.WhenAll(taskList);

                foreach (var t in taskList)
                {
                    if (t.Result != null)
                        currentPaxtonIds.Add(t.Result.Value);
                }
            }

            // This also runs when there are no current fields. The list is then empty, and it is
            // the only input to the clean-up. A failed read gives no list and clears nobody.
            if (newPaxtonFields == null)
                return DataSent;
            // Users not in the current ID list are handed to the clean-up, which returns
            // descriptions of the users whose access it cleared; each is logged.
            var usersCleared = await client.CleanUpSkyVisitorUsers(currentPaxtonIds, "");

            foreach (var u in usersCleared)
            {
                LogMessage(2, "User Access Cleared on " + database + ": " + u, EventLogEntryType.Information);
            }

            return DataSent;
        }


        /// <summary>
        /// Deletes all user and their card details that are disabled in Sky(P ) Visitor from the paxto system
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private async Task<bool> DeleteDisabledUsers(System.Threading.CancellationToken token)
        {
            // Cancellation is checked only once, before the work starts; the database call inside
            // Task.Run runs to completion once started.
            bool Success = false;
            if (token.IsCancellationRequested)
            {
                return Success;
            }
            LogMessage(1, "Checking for Disabled Skyvisitor Users", EventLogEntryType.Information);

            if (!String.IsNullOrEmpty(_domainDetails.ConnectionString))
            {
                // Runs on a thread-pool thread so the caller's WaitAll can wait on it together
                // with the token task.
                Success = await Task.Run(() =>
                {
                    bool Success1 = false;
                    try
                    {
                        using (var db = new Fox.ORM.BriroTo(String.Format(EFConnectionStringFormat, _domainDetails.ConnectionString)))
                        {
                            PaxtonHelper.SetDepartment(_PaxtonDepartment);
                            // The count of returned IDs is reported as the number of deleted
                            // users.
                            List<Guid> paxtonUserIds = PaxtonHelper.RemoveDisabledSkyvisitorIds(db);

                            int deletedCount = paxtonUserIds.Count;
                            LogMessage(1, "Deleted Paxton Users: " + deletedCount, EventLogEntryType.Information);

                            Success1 = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogMessage(1, "DeleteDisabledUsers Error: " + ex.Message, EventLogEntryType.Information);
                    }

                    return Success1;
                });
            }
            else
            {
                LogMessage(1, "No connection string", EventLogEntryType.Information);
            }

            return Success;
        }

        /// <summary>
        /// Run as Async to prevent the Paxton Integration App from blocking
        /// </summary>
        /// <returns></returns>
        private async Task<int> CheckEventsAsync(System.Threading.CancellationToken token)
        {
            // Wraps the synchronous download in Task.Run so it runs alongside the token and
            // deletion tasks.
            int result = await Task.Run(() =>
            {
                return CheckEvents(token);
            });

            return result;
        }

        private int CheckEvents(System.Threading.CancellationToken token)
        {
            // Builds a table from the retry backlog plus the new rows, posts it as XML, keeps
            // whatever was rejected, and moves the registry event ID forward to the last new row.
            // Returns the interval for the next tick.
            DataTable allRecords = new DataTable("PaxtonEvents");

            //Get last row imported from Paxton via registry
            int currentRecord = ConvertEx.ToInt(RegistryRead("lastEventID", 0));
            int newRefreshRate = _refreshRate;


            LogMessage(1, "Last event " + currentRecord, EventLogEntryType.Information);
            try
            {
                string rejectedRecordsXML = null;

                // An earlier tick's rejected events are loaded first so they are posted again
                // together with the new ones.
                if (isf.FileExists(_rejectedRecordsFile)) rejectedRecordsXML = GetIsolatedStorage(_rejectedRecordsFile);

                string szQuery = null;

                // With a local list the ACU filter comes from the registry setting, otherwise from
                // the web service's ACU serial number; in both cases an empty serial adds no
                // filter.
                if (_paxtonACU.UseLocalList)
                {
                    szQuery = _paxtonQuery.Select + _paxtonQuery.Join + string.Format(_paxtonQuery.WhereWithoutID, currentRecord);
                    if (_acuSerialNumber != string.Empty) // el_serial = serial number filter
                        szQuery = szQuery + string.Format(_paxtonQuery.ACU, _acuSerialNumber);
                    szQuery = szQuery + _paxtonQuery.Order;
                }
                else
                {
                    szQuery = _paxtonQuery.Select + _paxtonQuery.Join + string.Format(_paxtonQuery.WhereWithoutID, currentRecord);
                    if (_paxtonACU.SerialNumber != string.Empty) // el_serial = serial number filter
                        szQuery = szQuery + string.Format(_paxtonQuery.ACU, _paxtonACU.SerialNumber);
                    szQuery = szQuery + _paxtonQuery.Order;
                }

                // Cancellation is checked before the server query and again before posting, so a
                // Stop between steps skips the rest.
                token.ThrowIfCancellationRequested();

                // A null DataSet means the query failed; the event ID and the retry file are then
                // left as they are.
                DataSet records = OemClient.QueryDb(szQuery);

                if (records != null)
                {
                    if (!string.IsNullOrEmpty(rejectedRecordsXML))
                    {
                        // The retry file was written with its schema, which lets ReadXml rebuild
                        // the columns before the new rows are merged in.
                        allRecords.ReadXml(new StringReader(rejectedRecordsXML));
                        LogMessage(1, allRecords.Rows.Count + " events to retry", EventLogEntryType.Information);
                    }

                    if (records.Tables[0].Rows.Count > 0)
                    {
                        // Reaching ExpectedRows means more events may be waiting, so the next tick
                        // is set to one second. For example, with ExpectedRows 100 and 100 rows
                        // returned, the next poll runs one second later. An ExpectedRows of 0
                        // turns this off.
                        if (_paxtonQuery.ExpectedRows != 0 && records.Tables[0].Rows.Count >= _paxtonQuery.ExpectedRows)
                            newRefreshRate = 1;

                        LogMessage(1, records.Tables[0].Rows.Count + " new events found", EventLogEntryType.Information);
                        // Merging onto the retry rows keeps one table, so old and new events go
                        // out in a single upload.
                        allRecords.Merge(records.Tables[0]);
                    }
                    else
                        LogMessage(1, "No new events found", EventLogEntryType.Information);

                    if (allRecords.Rows.Count > 0)
                    {
                        //write XML out
                        StringWriter writer = new StringWriter();

                        // The schema is included so the receiving side, and the retry file, can
                        // rebuild the column types.
                        allRecords.WriteXml(writer, XmlWriteMode.WriteSchema);

                        token.ThrowIfCancellationRequested();

                        PaxtonEvent paxtonEvents = new PaxtonEvent(_domainForWebservice, _domainDetails.ConnectionString,
                            _domainDetails.Url, _domainDetails.WebsiteAlias, writer.ToString());

                        if (paxtonEvents != null)
                        {
                            // The retry file is overwritten with the rejected set from this
                            // upload, so events accepted this time are dropped from it.
                            rejectedRecordsXML = paxtonEvents.Rejected;
                            CreateIsolatedStorage(_rejectedRecordsFile, rejectedRecordsXML);

                            if (records.Tables[0].Rows.Count > 0)
                            {
                                // The first column of the last new row becomes the next start ID.
                                // It is taken only from fresh rows, so retrying old rows does not
                                // move the ID.
                                currentRecord = ConvertEx.ToInt(records.Tables[0].Rows[records.Tables[0].Rows.Count - 1].ItemArray[0]);
                                RegistryWrite("LastEventID", currentRecord.ToString());
                            }
                        }
                    }
                }
                else
                {
                    LogMessage(2, "Query " + _paxtonQuery.SQL + " returned null", EventLogEntryType.Warning);
                }

            }
            catch (System.OperationCanceledException)
            {
                // Only cancellation is caught here; other exceptions reach OnTimedEvent through
                // the task, and that tick then retries after 60 seconds.
                Console.WriteLine("CheckEvents Cancelled");
            }


            return newRefreshRate;
        }

        /// <summary>
        /// Must run before Stop, which uses the static timer. A new token source is made so tasks
        /// started after a Stop are not already cancelled.
        /// </summary>
        public void Start()
        {
            if (_TokenSource != null)
            {
                _TokenSource.Dispose();
            }

            _TokenSource = new CancellationTokenSource();

            LogMessage(2, "Starting...", EventLogEntryType.Information);

            // Create a timer with a five second interval.
            eventTimer = new System.Timers.Timer(5000);
            // The interval given in the constructor is replaced at once by the configured rate, so
            // the first tick comes after _refreshRate seconds.
            eventTimer.Interval = _refreshRate * 1000;
            // Hook up the Elapsed event for the timer. 
            eventTimer.Elapsed += OnTimedEvent;

            eventTimer.Enabled = true;

        }

        /// <summary>
        /// Cancels running work, then disables the timer and removes the handler. A tick already
        /// running still finishes, and its finally block turns the timer back on.
        /// </summary>
        public void Stop()
        {
            _TokenSource.Cancel();

            LogMessage(2, "Stopping...", EventLogEntryType.Information);

            if (!eventTimer.Enabled)
            {
                eventTimer.Enabled = false;
            }
            eventTimer.Enabled = false;
            eventTimer.Elapsed -= OnTimedEvent;
        }

        /// <summary>
        /// Each value is read from the registry, with the current field value as the fallback when
        /// the read throws. Values are converted through ConvertEx, and the department is forced to
        /// a non-null string.
        /// </summary>
        private void ReadSettings()
        {
            _paxtonServer = ConvertEx.ToString(RegistryRead("ServerName", _paxtonServer));
            _paxtonPort = ConvertEx.ToInt(RegistryRead("PortNumber", _paxtonPort));
            _paxtonOperatorUsername = ConvertEx.ToString(RegistryRead("UserName", _paxtonOperatorUsername));
            _paxtonOperatorPassword = ConvertEx.ToString(RegistryRead("Password", _paxtonOperatorPassword));
            _domainForWebservice = ConvertEx.ToString(RegistryRead("Domain", _domainForWebservice));
            _webServiceURL = ConvertEx.ToString(RegistryRead("WebURL", _webServiceURL));
            _acuSerialNumber = ConvertEx.ToString(RegistryRead("ACUSerialNumber", _acuSerialNumber));
            _refreshRate = ConvertEx.ToInt(RegistryRead("RefreshRate", _refreshRate));
            _CheckEvents = ConvertEx.ToBool(RegistryRead("CheckEvents", _CheckEvents), _CheckEvents);
            _DeleteDisabledUsers = ConvertEx.ToBool(RegistryRead("DeleteDisabledUsers", _DeleteDisabledUsers), _DeleteDisabledUsers);
            _UpdateUserTokens = ConvertEx.ToBool(RegistryRead("UpdateUserTokens", _UpdateUserTokens), _UpdateUserTokens);
            _MaxLongRunningLengthDays = ConvertEx.ToInt(RegistryRead("MaxLongRunningLengthDays", _MaxLongRunningLengthDays));
            _PaxtonDepartment = ConvertEx.ToString(RegistryRead("PaxtonDepartment", _PaxtonDepartment));
            // PaxtonLogin and SendDatatoPaxton pass this value to PaxtonHelper, so null is turned
            // into an empty string.
            if (_PaxtonDepartment == null)
            {
                _PaxtonDepartment = "";
            }
            _logLevel = ConvertEx.ToInt(RegistryRead("LogLevel", _logLevel));
        }

        #region Isolated Storage
        /// <summary>
        /// Check for data in isolated storage
        /// </summary>
        public string GetIsolatedStorage(string fileName)
        {
            string content = null;

            // FileMode.Open throws if the file is missing, so callers check FileExists first.
            IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(fileName, FileMode.Open, isf);

            StreamReader reader = new StreamReader(fileStream);
            content = reader.ReadToEnd();
            reader.Close();

            return content;
        }

        /// <summary>
        /// create isolated storage object
        /// </summary>
        /// <returns>string data written to file storage</returns>
        public string CreateIsolatedStorage(string fileName, string content)
        {
            // FileMode.Create replaces any earlier content; closing the writer also closes the
            // storage stream.
            IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(fileName, FileMode.Create, isf);

            StreamWriter writer = new StreamWriter(fileStream);

            writer.Write(content);
            writer.Close();

            return content;
        }
        #endregion Isolated Storage

        #region Registry
        /// <summary>
        /// Value names are upper-cased on both read and write, so "lastEventID" and "LastEventID"
        /// refer to the same value. If opening or reading the key throws, for example when the
        /// subkey is missing and the key comes back null, the default is returned.
        /// </summary>
        private object RegistryRead(string KeyName, object defaultValue)
        {
            RegistryKey rkHKLM = Registry.LocalMachine.OpenSubKey(_subKey);
            try
            {
                return rkHKLM.GetValue(KeyName.ToUpper());
            }
            catch (Exception x)
            {
                LogMessage(3, x.Message + " Reading registry " + KeyName.ToUpper(), EventLogEntryType.Error);
                return defaultValue;
            }
        }

        /// <summary>
        /// Creates the subkey if it does not exist, so the first save works on a new machine given
        /// write access to HKLM. Returns false and logs on failure.
        /// </summary>
        private bool RegistryWrite(string KeyName, string Value)
        {
            try
            {
                RegistryKey rkHKLM = Registry.LocalMachine.CreateSubKey(_subKey);
                rkHKLM.SetValue(KeyName.ToUpper(), Value);
                return true;
            }
            catch (Exception x)
            {
                LogMessage(3, x.Message + " Writing registry " + KeyName.ToUpper(), EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// True only when the retry file exists, is not empty and holds at least one row after
        /// being parsed.
        /// </summary>
        public bool RejectedRecordExsist()
        {
            if (isf.FileExists(_rejectedRecordsFile))
            {
                string rejectedRecordsXML = GetIsolatedStorage(_rejectedRecordsFile);

                if (rejectedRecordsXML != string.Empty)
                {
                    DataTable rejectedRecords = new DataTable();
                    rejectedRecords.ReadXml(new StringReader(GetIsolatedStorage(_rejectedRecordsFile)));
                    return (rejectedRecords.Rows.Count > 0);
                }
            }
            return false;
        }
        #endregion Registry

        #region Menu

        /// <summary>
        /// In console mode, loops over the menu until Escape returns false or option 8 returns true
        /// to run in the console; in service mode it returns true at once.
        /// </summary>
        public bool ShowMenu()
        {
            if (!_runAsService)
            {
                // Options 1 to 3 pause inside their own methods. The other options pause here only
                // when they report failure.
                while (true)
                {
                    Console.Clear();
                    Console.WriteLine("             Service Status: " + ServiceStatus());
                    Console.WriteLine();
                    Console.WriteLine("                     Server: " + _paxtonServer);
                    Console.WriteLine("                       Port: " + _paxtonPort.ToString());
                    Console.WriteLine("                   Username: " + _paxtonOperatorUsername);
                    Console.WriteLine("                   Password: " + _paxtonOperatorPassword);
                    Console.WriteLine("                     Domain: " + _domainForWebservice);
                    Console.WriteLine("            Web Service URL: " + _webServiceURL);
                    Console.WriteLine("                 Filter ACU: " + _acuSerialNumber);
                    Console.WriteLine("               Refresh Rate: " + _refreshRate.ToString() + " seconds");
                    Console.WriteLine("         Send Paxton Events: " + _CheckEvents.ToString());
                    Console.WriteLine("      Delete Disabled Users: " + _DeleteDisabledUsers.ToString());
                    Console.WriteLine("         Update User Tokens: " + _UpdateUserTokens.ToString());
                    Console.WriteLine(" Updating Tokens Max Length: " + _MaxLongRunningLengthDays.ToString());
                    Console.WriteLine("          Paxton Department: " + _PaxtonDepartment);
                    Console.WriteLine("                  Log Level: " + _logLevel.ToString());
                    Console.WriteLine();
                    Console.WriteLine(" Select:");
                    Console.WriteLine("     1 - Change details.");
                    Console.WriteLine("     2 - Test connection to Paxton server.");
                    Console.WriteLine("     3 - Test connection to Sky Visitor.");
                    Console.WriteLine("     4 - Install application as a service.");
                    Console.WriteLine("     5 - Uninstall service.");
                    Console.WriteLine("     6 - Start service.");
                    Console.WriteLine("     7 - Stop service.");
                    Console.WriteLine("     8 - Run as application.");
                    Console.WriteLine();
                    Console.WriteLine("Press ESC to quit.");

                    ConsoleKeyInfo ki = Console.ReadKey();

                    bool result = true;

                    if (ki.KeyChar == '1') EnterSetting();
                    if (ki.KeyChar == '2') TestPaxtonConnection();
                    if (ki.KeyChar == '3') TestSkyVisitorConnection();
                    if (ki.KeyChar == '4') result = ServiceInstaller(true);
                    if (ki.KeyChar == '5') result = ServiceInstaller(false);
                    if (ki.KeyChar == '6') result = RunService(true);
                    if (ki.KeyChar == '7') result = RunService(false);
                    // The installed service is stopped first so the console run does not work
                    // beside it; if the stop fails, the menu stays open.
                    if (ki.KeyChar == '8')
                    {
                        if (ServiceStatus() == "Running") result = RunService(false);
                        if (result) return true;
                    }
                    if (ki.Key == ConsoleKey.Escape) return false;

                    if (!result)
                    {
                        Console.WriteLine();
                        Console.WriteLine("Press any key.");
                        Console.ReadKey();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prompts for every setting with the current value pre-typed and writes each answer to the
        /// registry, including the last event ID, so events can be imported again from an earlier
        /// ID.
        /// </summary>
        private void EnterSetting()
        {
            // Read before the prompts because it has no field of its own to use as the default.
            string lastEventID = RegistryRead("lastEventID", 0).ToString();
            Console.Clear();
            Console.WriteLine();
            Console.WriteLine("Please Enter Paxton Server Name: ");
            RegistryWrite("ServerName", ReadLineWithDefault(_paxtonServer));
            Console.WriteLine("Please Enter Paxton Server Port Number: ");
            RegistryWrite("PortNumber", ReadLineWithDefault(_paxtonPort.ToString()));
            Console.WriteLine("Please Enter Username: ");
            RegistryWrite("UserName", ReadLineWithDefault(_paxtonOperatorUsername));
            Console.WriteLine("Please Enter Password: ");
            RegistryWrite("Password", ReadLineWithDefault(_paxtonOperatorPassword));
            Console.WriteLine("Please Enter The Domain Name: ");
            RegistryWrite("Domain", ReadLineWithDefault(_domainForWebservice));
            Console.WriteLine("Please Enter The Web Service URL: ");
            RegistryWrite("WebURL", ReadLineWithDefault(_webServiceURL));
            Console.WriteLine("Filter ACU: ");
            RegistryWrite("ACUSerialNumber", ReadLineWithDefault(_acuSerialNumber));
            Console.WriteLine("Refresh Rate (seconds): ");
            RegistryWrite("RefreshRate", ReadLineWithDefault(_refreshRate.ToString()));
            Console.WriteLine("Send Paxton Events to SkyVisitor: ");
            RegistryWrite("CheckEvents", ReadLineWithDefault(_CheckEvents.ToString()));
            Console.WriteLine("Remove Disabled SkyVisitor users from Paxton: ");
            RegistryWrite("DeleteDisabledUsers", ReadLineWithDefault(_DeleteDisabledUsers.ToString()));
            Console.WriteLine("Update the Paxton Tokens based on the current days visits: ");
            RegistryWrite("UpdateUserTokens", ReadLineWithDefault(_UpdateUserTokens.ToString()));
            Console.WriteLine("Maximum visit length in days when updating Paxton Tokens (0 = No Restriction): ");
            RegistryWrite("MaxLongRunningLengthDays", ReadLineWithDefault(_MaxLongRunningLengthDays.ToString()));
            Console.WriteLine("Paxton Department to create users in: ");
            RegistryWrite("PaxtonDepartment", ReadLineWithDefault(_PaxtonDepartment.ToString()));
            Console.WriteLine("Last Event ID: ");
            RegistryWrite("lastEventID", ReadLineWithDefault(lastEventID));
            Console.WriteLine("Please enter log file level (0 off, 1 high, 2 normal, 3 low): ");
            RegistryWrite("LogLevel", ReadLineWithDefault(_logLevel.ToString()));
            // Clearing the cached domain details makes the next tick repeat the domain lookup with
            // the new domain and URL.
            _domainDetails = null;
            ReadSettings();
            if (_refreshRate <= 0) _refreshRate = 1;
        }

        private string ReadLineWithDefault(string defaultValue)
        {
            // The default is typed into the console input so that pressing Enter accepts it; SendKeys'
            // special characters are put in braces so that they are typed as themselves.
            System.Windows.Forms.SendKeys.SendWait(System.Text.RegularExpressions.Regex.Replace(defaultValue, @"[+^%~(){}]", "{$0}"));
            // Returns whatever line is submitted, so an edited default is saved as edited.
            return Console.ReadLine();
        }

        /// <summary>
        /// Logs in with the current settings, which also replaces the live client, then checks that
        /// the ThirdPartyUsersEx table can be queried.
        /// </summary>
        private void TestPaxtonConnection()
        {
            Console.Clear();
            Console.WriteLine("Attempting to connect to Paxton server " + _paxtonServer + " on port " + _paxtonPort);

            if (PaxtonLogin())
            {
                Console.WriteLine("Connected to Paxton server");
                //Check third party reference field exists
                DataSet records = this.OemClient.QueryDb("SELECT TOP 1 ThirdPartyUserID FROM ThirdPartyUsersEx ");
                // A null result means the query failed, which this code reports as the server not
                // supporting third-party user IDs.
                if (records == null)
                {
                    Console.WriteLine("Failed to access third party user ID");
                    Console.WriteLine("Paxton server requires upgrading. Please contact Garnotec for Paxton patch");
                }
                else
                {
                    Console.WriteLine("Successfully connected to Paxton server!");
                }

            }
            else
            {
                Console.WriteLine("Connection to Paxton failed");
            }
            
            Console.WriteLine();
            Console.WriteLine("Press any key.");
            Console.ReadKey();
        }

        /// <summary>
        /// Runs the same domain lookup as the timer, then checks that a website alias came back and
        /// that a query definition with non-empty SQL can be built from it.
        /// </summary>
        private void TestSkyVisitorConnection()
        {
            Console.Clear();
            Console.WriteLine("Attempting to connect to Sky Visitor " + _webServiceURL);
            DomainDetails testDomain = new DomainDetails(_domainForWebservice, 
                new System.Collections.Specialized.StringCollection { _webServiceURL }, testDomain: true);

            if (testDomain != null)
            {
                Console.WriteLine("Connected to Sky Visitor");
                if (testDomain.DomainExists)
                {
                    if (testDomain.WebsiteAlias != string.Empty)
                    {
                        PaxtonQuery check = new PaxtonQuery(_domainForWebservice, testDomain.ConnectionString, testDomain.Url, testDomain.WebsiteAlias, "0"); // test only

                        if (check == null || check.SQL == string.Empty)
                            Console.WriteLine("Failed to obtain query from Sky Visitor");
                        else
                            Console.WriteLine("Successfully connected to Sky Visitor!");
                    }
                    else
                        Console.WriteLine("Failed to find website alias");
                }
                else
                {
                    Console.WriteLine("Domain does not exist");
                }
            }
            else
            {
                Console.WriteLine("Connection to Sky Visitor failed");
            }

            Console.WriteLine();
            Console.WriteLine("Press any key.");
            Console.ReadKey();
        }

        /// <summary>
        /// Example: with _logLevel 2, level 1 and 2 messages are written and level 3 messages are
        /// dropped. Console output happens only outside service mode, while the event log is
        /// written in both modes.
        /// </summary>
        private void LogMessage(int level, string message, EventLogEntryType entryType)
        {
            if (_logLevel != 0 && level <= _logLevel)
            {
                if (!_runAsService)
                {
                    Console.WriteLine(DateTime.Now.ToString("dd MMM yyyy HH:mm:ss") + " | " + message);
                }
                // Write an entry to the event log.

                _eventLog.BeginInit();
                // The event source is registered on first use if it does not exist yet.
                if (!EventLog.SourceExists(_eventLog.Source))
                {
                    EventLog.CreateEventSource(
                        _eventLog.Source, _eventLog.Log);
                }
                _eventLog.EndInit();

                _eventLog.WriteEntry(message, entryType);
            }
        }

        /// <summary>
        /// Runs the installer for this assembly's path; the "/u" argument uninstalls instead.
        /// Failures are logged and give false so the menu pauses.
        /// </summary>
        private bool ServiceInstaller(bool Install)
        {
            try
            {
                if (Install)
                {
                    ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                }
                else
                {
                    ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage(3, ex.Message + "\nFailed to install or uninstall the service. \nYou will need administrator rights to run this option", EventLogEntryType.Error);
            }

            return false;
        }

        /// <summary>
        /// Searches the service list by name instead of building a controller directly, so a
        /// missing service gives "Not installed" rather than an exception.
        /// </summary>
        public string ServiceStatus()
        {
            //Refresh the list of services
            ServiceController sc = ServiceController.GetServices()
                                                    .Where(s => s.ServiceName == "SkyVisitorPaxtonIntegrationService")
                                                    .FirstOrDefault();

            // The status enum's name, such as "Running" or "Stopped", is returned; ShowMenu
            // compares it with "Running".
            if (sc == null) return "Not installed"; else return sc.Status.ToString();
        }

        /// <summary>
        /// Acts only from the opposite stable state: starts a stopped service or stops a running
        /// one, then waits with no timeout. Any other state does nothing and returns true.
        /// </summary>
        public bool RunService(bool Start)
        {
            ServiceController PaxtonService = new ServiceController("SkyVisitorPaxtonIntegrationService");

            try
            {
                if (Start && PaxtonService.Status == ServiceControllerStatus.Stopped)
                {
                    PaxtonService.Start();
                    LogMessage(3, "Waiting for service to start", EventLogEntryType.Information);
                    PaxtonService.WaitForStatus(ServiceControllerStatus.Running);
                }

                if (!Start && PaxtonService.Status == ServiceControllerStatus.Running)
                {
                    PaxtonService.Stop();
                    LogMessage(3, "Waiting for service to stop", EventLogEntryType.Information);
                    PaxtonService.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage(3, ex.Message + "\nFailed to start or stop the service\nYou will need administrator rights to run this option", EventLogEntryType.Error);
            }

            return false;
        }

        #endregion Menu
    }
}

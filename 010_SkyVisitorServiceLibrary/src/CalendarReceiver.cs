/*
 * Periodically checks the configured database servers for an online database named PendingImport
 * and hands the first such server on each website to ProcessEmail. Start reads registry settings,
 * creates the log and arms the timer. Each tick loads Databases.xml from every comma-separated
 * website URL, decrypts each enabled server's password and connects to master to look for that
 * database. SendEmail separately sends the auto-checkout email for a recorded visit event through
 * EmailSender.
 */
using FenraFen;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using System.Xml.Linq;
using FoxGeneric.Classes;

namespace SkyVisitorServiceLibrary
{
    // ************************************************************
    public class CalendarReceiver
    {
        // ************************************************************
        // Variables

        private Timer _eventTimer;
        /// <summary>
        /// Created in Start; Stop or a tick before Start would find it null.
        /// </summary>
        public Logging Log;

        // ************************************************************
        // Functions


        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Turn the timer off during the processing of the existing events
            _eventTimer.Enabled = false;

            // The timer stays disabled while this pass runs, and the finally block re-enables it,
            // so passes never overlap.
            try
            {
                const string initCatalog = "Initial Catalog=master;";

                string[] urls = ServiceSettings.CalendarReceiverSetting.SkyVisitorURL.Split(',');

                foreach (string url in urls)
                {
                    Log.LogMessage(2, "Website URL : " + url, EventLogEntryType.Information);

                    XDocument xdoc = XDocument.Load(url.Trim() + @"/Databases.xml");

                    SimpleAES aes = new SimpleAES();

                    // Keeps entries with a non-blank DataSource, UserID and ePassword whose
                    // Enabled value parses as true; a bad or missing element throws and ends the
                    // pass.
                    var k = from x in xdoc.Descendants("Database")
                            where !String.IsNullOrWhiteSpace(x.Element("DataSource").Value)
                            where !String.IsNullOrWhiteSpace(x.Element("UserID").Value)
                            where !String.IsNullOrWhiteSpace(x.Element("ePassword").Value)
                            where bool.Parse(x.Element("Enabled").Value) == true
                            select x;

                    foreach (var server in k)
                    {
                        Log.LogMessage(2, "Database Server - " + server.Element("DataSource").Value, EventLogEntryType.Information);

                        string connectionString = String.Format("Data Source={0};" + initCatalog +
                                                                "User ID={1};Password={2};Persist Security Info=True;",
                                                                server.Element("DataSource").Value, server.Element("UserID").Value,
                                                                aes.DecryptString(server.Element("ePassword").Value)); 

                        using (SqlConnection sqlCon = new SqlConnection(connectionString))
                        {
                            sqlCon.Open();

                            Log.LogMessage(3, "Connected to " + server.Element("DataSource").Value, EventLogEntryType.Information);

                            // Only existence is tested, through HasRows; no row is read.
                            using (SqlCommand sqlCmd = new SqlCommand(
                                "SELECT * FROM [sys].[databases] WHERE Name = 'PendingImport' AND state_desc = 'ONLINE'", sqlCon))
                            {
                                using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                                {
                                    if (sqlReader.HasRows)
                                    {
                                        Log.LogMessage(2, "Found Calendar Booking Database",
                                                        EventLogEntryType.Information);

                                        // Try to import
                                        ProcessEmail pe = new ProcessEmail(Log,
                                                                            url,
                                                                            server.Element("DataSource").Value,
                                                                            server.Element("UserID").Value,
                                                                            aes.DecryptString(server.Element("ePassword").Value));
                                        // ProcessEmail gets the website URL and the decrypted
                                        // credentials rather than the open connection.
                                        pe.Start();
                                        // Leaves the server loop, so once one server has
                                        // PendingImport the later servers for this website are
                                        // skipped; the next URL is still processed.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                Log.LogMessage(2, "Completed", EventLogEntryType.Information);

                // The default RefreshRate of 3 gives 3 * 60 * 1000 = 180,000 ms between passes; a
                // failure uses 300,000 ms instead.
                _eventTimer.Interval = ServiceSettings.CalendarReceiverSetting.RefreshRate * 60 * 1000;
            }
            catch (Exception ex)
            {
                // When an inner exception exists, its full text is logged in place of the outer
                // message.
                if (ex.InnerException != null)
                    Log.LogMessage(1, ex.InnerException.ToString(), EventLogEntryType.Error);
                else
                    Log.LogMessage(1, ex.Message, EventLogEntryType.Error);

                _eventTimer.Interval = 300000;
            }
            finally
            {
                //  Turn the timer back on again
                _eventTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Sends only the auto-checkout email for the given visit event, building an Entity
        /// Framework connection string for the named database from the connection's own string.
        /// Nothing is sent without a WebsiteAlias setting row.
        /// </summary>
        public void SendEmail(Guid VisitEventId, string Database, SqlConnection con)
        {
            var builder = new SqlConnectionStringBuilder(con.ConnectionString);
            builder["Initial Catalog"] = Database;
            string entityConnection = String.Format("metadata=res://*/;provider=System.Data.SqlClient;provider connection string=\"{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True\"", builder.ConnectionString);

            SqlCommand cmd = new SqlCommand(
                "SELECT [Value] FROM [" + Database.Replace("]", "]]") + "].[dbo].[DatabaseSetting] WHERE [Setting] = 'WebsiteAlias' ", con);

            using (SqlDataReader sqlReader = cmd.ExecuteReader())
            {
                if (sqlReader.Read())
                {
                    EmailSender emailSender = new EmailSender();
                    emailSender.SendAutoCheckoutEmail(ServiceSettings.CalendarReceiverSetting.SkyVisitorURL,
                                                        sqlReader.GetString(0),
                                                        entityConnection,
                                                        VisitEventId);
                }
            }
        }

        /// <summary>
        /// Each setting is read from the registry under this service's own key, with its current
        /// value passed in.
        /// </summary>
        public void ReadSettings()
        {
            ServiceSettings.CalendarReceiverSetting.SkyVisitorURL = ConvertEx.ToString(ServiceSettings.RegistryRead("SkyVisitorCalendarReceiver", "WebURL", ServiceSettings.CalendarReceiverSetting.SkyVisitorURL));
            ServiceSettings.CalendarReceiverSetting.RefreshRate = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorCalendarReceiver", "RefreshRate", ServiceSettings.CalendarReceiverSetting.RefreshRate));
            ServiceSettings.CalendarReceiverSetting.LogLevel = ConvertEx.ToInt(ServiceSettings.RegistryRead("SkyVisitorCalendarReceiver", "LogLevel", ServiceSettings.CalendarReceiverSetting.LogLevel));
        }

        public void Start(bool RunningAsService)
        {
            ReadSettings();

            Log = new Logging(ServiceSettings.CalendarReceiverSetting.LogLevel, "SkyVisitorCalendarReceiver", RunningAsService);

            Log.LogMessage(2, "Starting...", EventLogEntryType.Information);

            //  Set up a timer to trigger after three seconds.
            _eventTimer = new Timer(3000);

            //  Add the event to do when the timer fires
            _eventTimer.Elapsed += OnTimedEvent;

            // Start the timer
            _eventTimer.Enabled = true;
        }

        /// <summary>
        /// Disables the timer and detaches the handler; a pass already running still finishes.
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
    }

    /// <summary>
    /// Defaults, which ReadSettings then overwrites from the registry; RefreshRate is the number of
    /// minutes between passes.
    /// </summary>
    public class CalendarReceiverSettings
    {
        public CalendarReceiverSettings()
        {
            SkyVisitorURL = "http://www.checkin-portal.example";
            RefreshRate = 3;
            LogLevel = 0;
        }

        public string SkyVisitorURL { get; set; }

        public int RefreshRate { get; set; }
        public int LogLevel { get; set; }
    }
}

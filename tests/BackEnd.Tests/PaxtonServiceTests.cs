using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using FenraFen;
using FoxGeneric.Classes;
using FoxPaxtonWinService;
using Microsoft.Win32;
using Paxton.Net2.OemClientLibrary;
using Xunit;

namespace BackEnd.Tests
{
    public class PaxtonServiceTests
    {
        private const string Host = "net2.test";
        private const int Port = 8025;

        /// <summary>
        /// A Net2 server with the operator SkyVisitor (password "pw"), the access level Visitors
        /// and the given events; the service's settings point at it and at the given web site.
        /// </summary>
        private static Net2Server Net2(string password, string webUrl, params int[] eventIds)
        {
            DataSet data = new DataSet("Net2");
            DataTable operators = data.Tables.Add("Operators");
            operators.Columns.Add("OperatorID", typeof(int));
            operators.Columns.Add("Name");
            operators.Columns.Add("Password");
            operators.Rows.Add(1, "SkyVisitor", "pw");
            Net2Server server = Net2Server.Start(Host, Port, data);
            server.Data.Tables["AccessLevels"].Rows.Add(2, "Visitors");
            foreach (int id in eventIds)
                server.Data.Tables["Events"].Rows.Add(id, DateTime.Now, 20, "Access permitted", 1, 1000, "Door", 1);
            ServiceLibraryTests.WriteSettings("SkyPaxton", "SERVERNAME", Host, "PORTNUMBER", Port.ToString(), "USERNAME", "skyvisitor",
                "PASSWORD", password, "DOMAIN", "demo", "WEBURL", webUrl, "ACUSERIALNUMBER", "", "REFRESHRATE", "60", "CHECKEVENTS", "True",
                "DELETEDISABLEDUSERS", "False", "UPDATEUSERTOKENS", "False", "MAXLONGRUNNINGLENGTHDAYS", "0", "PAXTONDEPARTMENT", "Visitors",
                "LASTEVENTID", "1", "LOGLEVEL", "0");
            return server;
        }

        private static string Encrypted(XElement reply)
        {
            return new SimpleAES().EncryptToString(reply.ToString());
        }

        [Fact]
        public void ServiceLogsOnTheConfiguredOperatorAndRefusesAWrongPassword()
        {
            try
            {
                Net2("pw", "http://127.0.0.1:1");
                new PaxtonIntegrationApp(true);
                Assert.True(SessionVariables.PaxtonOemClient.IsOperatorLoggedOn);

                Net2("wrong", "http://127.0.0.1:1");
                PaxtonIntegrationApp app = new PaxtonIntegrationApp(true);
                Assert.False(SessionVariables.PaxtonOemClient.IsOperatorLoggedOn);
                Assert.False(app.PaxtonLogin());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SkyPaxton");
            }
        }

        [Fact]
        public void CheckEventsUploadsEventsPastTheLastIdAndRetriesTheRejectedOnes()
        {
            List<int[]> uploads = new List<int[]>();
            using (SoapSite portal = new SoapSite(body =>
            {
                string method = Regex.Match(body, @"<(\w+) xmlns=""http://tempuri.org/""").Groups[1].Value;
                if (method == "GetDomainDetails")
                    return Encrypted(new XElement("Domain", new XElement("Exists", "true"), new XElement("WebsiteAlias", "demo"), new XElement("ConnectionString", "Data Source=none")));
                if (method == "GetPaxtonQuery")
                    return Encrypted(new XElement("PaxtonQuery", new XElement("Select", "SELECT EventID, EventType, UserID FROM Events"), new XElement("Join", ""),
                        new XElement("WhereWithoutID", " WHERE EventID > {0}"), new XElement("ACU", " AND DeviceAddress = {0}"), new XElement("Order", " ORDER BY EventID"),
                        new XElement("ExpectedRows", "2")));
                if (method == "GetPaxtonACU")
                    return Encrypted(new XElement("PaxtonACU", new XElement("UseLocalList", "true"), new XElement("SerialNumber", "")));
                DataTable events = new DataTable();
                events.ReadXml(new StringReader(new SimpleAES().DecryptString(Regex.Match(body, "<eEvents>([^<]*)</eEvents>").Groups[1].Value)));
                uploads.Add(events.AsEnumerable().Select(r => Convert.ToInt32(r["EventID"])).ToArray());
                // The first upload's last event is refused; later ones are all taken.
                StringWriter rejected = new StringWriter();
                if (uploads.Count == 1)
                {
                    DataTable refused = events.Clone();
                    refused.ImportRow(events.Rows[events.Rows.Count - 1]);
                    refused.WriteXml(rejected, XmlWriteMode.WriteSchema);
                }
                return Encrypted(new XElement("PaxtonEventLog", new XElement("Processed", events.Rows.Count), new XElement("Rejected", rejected.ToString())));
            }))
            {
                Net2Server server = Net2("pw", portal.BaseUrl, 1, 2, 3);
                PaxtonIntegrationApp app = new PaxtonIntegrationApp(false);
                IsolatedStorageFile store = (IsolatedStorageFile)typeof(PaxtonIntegrationApp).GetField("isf", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
                if (store.FileExists("RejectedRecords"))
                    store.DeleteFile("RejectedRecords");
                MethodInfo tick = typeof(PaxtonIntegrationApp).GetMethod("OnTimedEvent", BindingFlags.NonPublic | BindingFlags.Instance);
                System.Timers.Timer timer = null;
                try
                {
                    Assert.True(app.PaxtonLogin());
                    app.Start();
                    timer = (System.Timers.Timer)typeof(PaxtonIntegrationApp).GetField("eventTimer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

                    tick.Invoke(app, new object[] { null, null });
                    Assert.Equal(new[] { 2, 3 }, uploads[0]);
                    Assert.Equal(1000, timer.Interval);
                    Assert.True(app.RejectedRecordExsist());

                    server.Data.Tables["Events"].Rows.Add(4, DateTime.Now, 20, "Access permitted", 1, 1000, "Door", 1);
                    tick.Invoke(app, new object[] { null, null });
                    Assert.Equal(new[] { 3, 4 }, uploads[1]);
                    Assert.Equal(60000, timer.Interval);
                    Assert.False(app.RejectedRecordExsist());

                    server.Data.Tables["Events"].Rows.Add(5, DateTime.Now, 20, "Access permitted", 1, 1000, "Door", 1);
                    tick.Invoke(app, new object[] { null, null });
                    Assert.Equal(new[] { 5 }, uploads[2]);
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SkyPaxton"))
                        Assert.Equal("5", key.GetValue("LASTEVENTID"));
                }
                finally
                {
                    app.Stop();
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SkyPaxton");
                }
            }
        }

        [Fact]
        public void SendDataToPaxtonGivesTodaysVisitorsTheirPinOrCardAndClearsTheRest()
        {
            Net2Server server = Net2("pw", "http://127.0.0.1:1");
            server.Data.Tables["ThirdPartyApplications"].Rows.Add(1, PaxtonHelper.ThirdPartyAppName);
            DataRow stale = server.Data.Tables["Users"].NewRow();
            stale["UserID"] = 9;
            stale["FirstName"] = "Old";
            stale["Surname"] = "Visitor";
            server.Data.Tables["Users"].Rows.Add(stale);
            server.Data.Tables["ThirdPartyUsers"].Rows.Add(1, 9, 1, Guid.NewGuid().ToString());
            server.Data.Tables["Cards"].Rows.Add(555, 1, 9);
            Guid ann = Guid.NewGuid(), bob = Guid.NewGuid();
            Func<Guid, string, int, string, string, string, PaxtonCurrentCustomFieldData> row = (user, first, type, value, caption, source) => new PaxtonCurrentCustomFieldData
            {
                UserId = user, FirstName = first, LastName = "Lee", EmailAddress = "", PhoneNumber = "", CustomFieldDataType = type, DataValue = value,
                DataCaption = caption, DataSource = source, ExpectedTime = DateTime.Today.AddHours(9), EndTime = DateTime.Today.AddHours(17)
            };
            List<PaxtonCurrentCustomFieldData> rows = new List<PaxtonCurrentCustomFieldData>
            {
                row(ann, "Ann", 21, "1234", "PIN", "ACCESS=Access"), row(ann, "Ann", 5, "Visitors", "Access", ""),
                row(bob, "Bob", 22, "1000123", "Card", "ACCESS=Access"), row(bob, "Bob", 5, "Visitors", "Access", "")
            };
            EntityFrameworkResources.SchemaResources.Install();
            try
            {
                PaxtonIntegrationApp app = new PaxtonIntegrationApp(false);
                Assert.True(app.PaxtonLogin());
                using (var db = new Fox.ORM.BriroTo("metadata=res://*/Fox.csdl|res://*/Fox.ssdl|res://*/Fox.msl;provider=System.Data.SqlClient;provider connection string=\"Data Source=none\""))
                {
                    MethodInfo send = typeof(PaxtonIntegrationApp).GetMethod("SendDatatoPaxton", BindingFlags.NonPublic | BindingFlags.Instance);
                    MethodInfo read = typeof(PaxtonIntegrationApp).GetMethod("GetCurrentPaxtonFields", BindingFlags.NonPublic | BindingFlags.Instance);
                    var unread = ((Task<List<PaxtonCurrentCustomFieldData>>)read.Invoke(app, new object[] { "demo", new System.Data.SqlClient.SqlConnection(), null })).Result;
                    Assert.True(((Task<bool>)send.Invoke(app, new object[] { db, "demo", null, unread, CancellationToken.None })).Result);
                    Assert.Equal(new[] { 555 }, server.Data.Tables["Cards"].AsEnumerable().Select(c => c.Field<int>("CardNumber")));
                    Assert.True(((Task<bool>)send.Invoke(app, new object[] { db, "demo", null, rows, CancellationToken.None })).Result);
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SkyPaxton");
            }
            Func<Guid, DataRow> net2User = user => server.Data.Tables["Users"].AsEnumerable().Single(u => u.Field<int>("UserID") ==
                server.Data.Tables["ThirdPartyUsers"].AsEnumerable().Single(r => r.Field<string>("ThirdPartyRef") == user.ToString()).Field<int>("UserID"));
            Assert.Equal("1234", net2User(ann)["PIN"]);
            Assert.Equal(2, net2User(ann)["AccessLevelID"]);
            Assert.Equal(new[] { 1000123 }, server.Data.Tables["Cards"].AsEnumerable().Select(c => c.Field<int>("CardNumber")));
            Assert.Equal(net2User(bob)["UserID"], server.Data.Tables["Cards"].Rows[0]["UserID"]);
            Assert.Equal("Visitors", server.Data.Tables["Departments"].AsEnumerable().Single(d => Equals(d["DepartmentID"], net2User(bob)["DepartmentID"]))["DepartmentName"]);
        }

        [Fact]
        public void DeskConnectionCheckLogsOnWithTheOperatorKeptEncryptedInSettings()
        {
            Net2("pw", "http://127.0.0.1:1");
            SessionVariables.DBUsePaxton = true;
            SettingsManager.UsePaxton = true;
            try
            {
                SettingsManager.PaxtonServer = Host;
                SettingsManager.PaxtonPort = Port;
                SettingsManager.PaxtonOperatorUsername = "skyvisitor";
                SettingsManager.PaxtonOperatorPassword = "pw";
                Assert.Equal(PaxtonConnectionResult.Successful, PaxtonHelper.CheckConnection());

                SettingsManager.PaxtonOperatorPassword = "wrong";
                Assert.Equal(PaxtonConnectionResult.FailedOnAuthenticationPassword, PaxtonHelper.CheckConnection());
                SettingsManager.PaxtonOperatorUsername = "nobody";
                Assert.Equal(PaxtonConnectionResult.FailedOnAuthenticationUsername, PaxtonHelper.CheckConnection());
            }
            finally
            {
                SessionVariables.DBUsePaxton = false;
                SettingsManager.UsePaxton = false;
                SettingsManager.PaxtonOperatorUsername = "";
                SettingsManager.PaxtonOperatorPassword = "";
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SkyPaxton");
            }
        }
    }
}

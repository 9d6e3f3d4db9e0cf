using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using FoxGeneric.Classes;
using Microsoft.Win32;
using SkyVisitorServiceLibrary;
using Xunit;

namespace BackEnd.Tests
{
    public class ServiceLibraryTests
    {
        internal static void WriteSettings(string subKey, params string[] namesAndValues)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\" + subKey))
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    key.SetValue(namesAndValues[i], namesAndValues[i + 1]);
        }

        [Fact]
        public void CentralSyncAnswersOverItsEndpointAndReschedulesAfterASync()
        {
            int port = RestSite.FreePort();
            WriteSettings("SkyVisitorSync", "PORT", port.ToString(), "DOMAINS", "demo", "LOGLEVEL", "0",
                "WEBURL", "http://127.0.0.1:" + RestSite.FreePort(), "SYNCRATE", "00:00,23:59:59,10,45");
            CentralSync sync = new CentralSync();
            try
            {
                sync.Start(false);
                Assert.Equal(30, ServiceSettings.CentralSyncSetting.SyncRate);
                Assert.Equal(45, ServiceSettings.CentralSyncSetting.OtherSyncRate);

                BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                ChannelFactory<ISyncService> factory = new ChannelFactory<ISyncService>(binding, "http://127.0.0.1:" + port + "/SyncService");
                ISyncService service = factory.CreateChannel();

                Assert.Null(service.GetLastSyncTime());
                Assert.InRange(service.GetNextSyncTime().Value, DateTime.Now, DateTime.Now.AddSeconds(4));
                Assert.StartsWith("None\nNext Sync at ", service.GetCentralStatistics());
                Assert.True(service.ForceCentralSync(1));
                Assert.InRange(service.GetNextSyncTime().Value, DateTime.Now, DateTime.Now.AddSeconds(1.5));

                // The forced run finds no portal for the domain and waits the sync rate.
                Thread.Sleep(4000);
                Assert.InRange(service.GetNextSyncTime().Value, DateTime.Now.AddSeconds(20), DateTime.Now.AddSeconds(30));
                factory.Close();
            }
            finally
            {
                sync.Stop();
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SkyVisitorSync");
            }
        }

        [Fact]
        public void JobsReadTheirSettingsFromTheRegistryAndKeepThemWithoutAKey()
        {
            WriteSettings("SkyVisitorAutoCheckout", "WEBURL", "http://a.example", "REFRESHRATE", "5", "LOGLEVEL", "2");
            WriteSettings("SkyVisitorCalendarReceiver", "WEBURL", "http://c.example", "REFRESHRATE", "7", "LOGLEVEL", "1");
            WriteSettings("SkyVisitorEmailSender", "WEBURL", "http://e.example", "REFRESHRATE", "9", "LOGLEVEL", "3");
            try
            {
                new AutoCheckout().ReadSettings();
                new CalendarReceiver().ReadSettings();
                new SendEmail().ReadSettings();
            }
            finally
            {
                foreach (string key in new[] { "SkyVisitorAutoCheckout", "SkyVisitorCalendarReceiver", "SkyVisitorEmailSender" })
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\" + key);
            }
            Assert.Equal(new object[] { "http://a.example", 5, 2 }, new object[] { ServiceSettings.AutoCheckoutSetting.SkyVisitorURL, ServiceSettings.AutoCheckoutSetting.RefreshRate, ServiceSettings.AutoCheckoutSetting.LogLevel });
            Assert.Equal(new object[] { "http://c.example", 7, 1 }, new object[] { ServiceSettings.CalendarReceiverSetting.SkyVisitorURL, ServiceSettings.CalendarReceiverSetting.RefreshRate, ServiceSettings.CalendarReceiverSetting.LogLevel });
            Assert.Equal(new object[] { "http://e.example", 9, 3 }, new object[] { ServiceSettings.SendEmailSetting.SkyVisitorURL, ServiceSettings.SendEmailSetting.RefreshRate, ServiceSettings.SendEmailSetting.LogLevel });

            new AutoCheckout().ReadSettings();
            Assert.Equal(5, ServiceSettings.AutoCheckoutSetting.RefreshRate);
        }

        [Fact]
        public void PaxtonRestLogsOnOnceAndSendsANewVisitorWithPinAndAccessLevel()
        {
            Guid visitor = Guid.NewGuid();
            int logons = 0;
            using (RestSite net2 = new RestSite((request, body) =>
            {
                switch (request.Split('?')[0])
                {
                    case "POST /api/v1/authorization/tokens": return "{\"access_token\":\"T" + Interlocked.Increment(ref logons) + "\"}";
                    case "GET /api/v1/accesslevels": return "[{\"Id\":2,\"Name\":\"Staff\"},{\"Id\":3,\"Name\":\"Visitors\"}]";
                    case "GET /api/v1/departments": return "[{\"id\":7,\"name\":\"SkyVisitor\"}]";
                    case "GET /api/v1/users/token/types":
                    case "GET /api/v1/customquery/querydb":
                    case "GET /api/v1/departments/7/users": return "[]";
                    case "POST /api/v1/users": return body.Replace("\"Id\":0", "\"Id\":42");
                    case "GET /api/v1/users/42/doorpermissionset": return "{\"AccessLevels\":[2]}";
                    case "PUT /api/v1/users/42":
                    case "PUT /api/v1/users/42/departments":
                    case "PUT /api/v1/users/42/doorpermissionset": return "true";
                    default: return null;
                }
            }))
            {
                PaxtonREST first = new PaxtonREST(CancellationToken.None, net2.BaseUrl, "operator", "pw", "SkyVisitor");
                Assert.True(first.RefreshSettings().Result);
                PaxtonREST client = new PaxtonREST(CancellationToken.None, first);
                Assert.True(client.RefreshSettings().Result);

                int? id = client.SendPaxtonPin(visitor, "Ann", "Lee", "0123", "ann@example.com", "4321",
                    DateTime.Today.AddHours(9), DateTime.Today.AddHours(17), "visitors").Result;

                Assert.Equal(42, id);
                var sent = net2.Requests;
                var logon = sent.Single(r => r.Item1.StartsWith("POST /api/v1/authorization/tokens"));
                Assert.Contains("\"username\":\"operator\"", logon.Item3);
                Assert.All(sent.Where(r => r != logon), r => Assert.Equal("Bearer T1", r.Item2));
                Assert.Contains("SkyVisitorId:" + visitor, sent.Single(r => r.Item1 == "POST /api/v1/users").Item3);
                Assert.Contains("\"AccessLevels\":[3]", sent.Single(r => r.Item1 == "PUT /api/v1/users/42/doorpermissionset").Item3);
                Assert.Contains("\"PIN\":\"4321\"", sent.Last(r => r.Item1 == "PUT /api/v1/users/42").Item3);

                // A fresh logon replaces the shared token, so a later client uses it.
                Assert.True(first.RefreshSettings(false).Result);
                Assert.True(new PaxtonREST(CancellationToken.None, first).RefreshSettings().Result);
                Assert.Equal("Bearer T2", net2.Requests.Last().Item2);
            }
        }

        [Fact]
        public void AutoCheckoutConnectsOnlyToTheEnabledServersOfItsSites()
        {
            string password = new FenraFen.SimpleAES().EncryptToString("pw");
            string databases = "<Databases>"
                + "<Database><DataSource>on.invalid</DataSource><UserID>sa</UserID><ePassword>" + password + "</ePassword><Enabled>true</Enabled></Database>"
                + "<Database><DataSource>off.invalid</DataSource><UserID>sa</UserID><ePassword>" + password + "</ePassword><Enabled>false</Enabled></Database>"
                + "<Database><DataSource>nouser.invalid</DataSource><UserID> </UserID><ePassword>" + password + "</ePassword><Enabled>true</Enabled></Database>"
                + "</Databases>";
            using (RestSite site = new RestSite((request, body) => request == "GET /Databases.xml" ? databases : null))
            {
                WriteSettings("SkyVisitorAutoCheckout", "WEBURL", site.BaseUrl, "REFRESHRATE", "5", "LOGLEVEL", "1");
                StringWriter console = new StringWriter();
                TextWriter original = Console.Out;
                AutoCheckout job = new AutoCheckout();
                try
                {
                    Console.SetOut(TextWriter.Synchronized(console));
                    job.Start(false);
                    for (int i = 0; i < 40 && !console.ToString().Contains("Database Server"); i++)
                        Thread.Sleep(250);
                    job.Stop();
                }
                finally
                {
                    Console.SetOut(original);
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SkyVisitorAutoCheckout");
                }
                Assert.Contains("Database Server - on.invalid", console.ToString());
                Assert.DoesNotContain("off.invalid", console.ToString());
                Assert.DoesNotContain("nouser.invalid", console.ToString());
            }
        }
    }
}

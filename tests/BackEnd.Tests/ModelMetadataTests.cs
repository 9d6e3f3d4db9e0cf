using System;
using System.Data.Objects;
using System.Linq;
using FenraFen;
using Fox.ORM;
using Xunit;

namespace BackEnd.Tests
{
    public class ModelMetadataTests
    {
        // The connection string as the programs build it; no server is reached to make SQL.
        internal const string FoxConnection = @"metadata=res://*/Fox.csdl|res://*/Fox.ssdl|res://*/Fox.msl;provider=System.Data.SqlClient;provider connection string=""Data Source=127.0.0.1;Initial Catalog=SkyVisitor;User ID=u;Password=p;MultipleActiveResultSets=True""";

        // The calendar receiver's form: every model found in the loaded assemblies.
        internal const string CalendarConnection = @"metadata=res://*/;provider=System.Data.SqlClient;provider connection string=""Data Source=127.0.0.1;Initial Catalog=PendingImport;User ID=u;Password=p""";

        static ModelMetadataTests()
        {
            EntityFrameworkResources.SchemaResources.Install();
        }

        private static string Sql<T>(IQueryable<T> query)
        {
            return ((ObjectQuery<T>)query).ToTraceString();
        }

        /// <summary>
        /// Each of the context's entity sets, queried whole, becomes a SELECT on its table.
        /// </summary>
        internal static void EverySetBecomesTSql(System.Data.Objects.ObjectContext db)
        {
            var failures = new System.Collections.Generic.List<string>();
            foreach (var property in db.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>)))
            {
                try
                {
                    var set = (ObjectQuery)property.GetValue(db, null);
                    string table = property.PropertyType.GetGenericArguments()[0].Name;
                    if (!set.ToTraceString().Contains("FROM [dbo].[" + table + "]"))
                        failures.Add(property.Name + ": no SELECT on " + table);
                }
                catch (Exception ex)
                {
                    failures.Add(property.Name + ": " + ex.Message);
                }
            }
            Assert.Empty(failures);
        }

        [Fact]
        public void EveryBriroToSetBecomesTSql()
        {
            using (var db = new BriroTo(FoxConnection))
                EverySetBecomesTSql(db);
        }

        /// <summary>
        /// The device-media and privacy calls reach the connection: their function imports are in
        /// the model and mapped to stored procedures, so only the absent server stops them.
        /// </summary>
        [Fact]
        public void FunctionImportsTheCodeCallsGetAsFarAsTheServer()
        {
            using (var db = new BriroTo(FoxConnection))
            {
                var imports = db.MetadataWorkspace.GetEntityContainer("BriroTo", System.Data.Metadata.Edm.DataSpace.CSpace).FunctionImports.Select(f => f.Name).ToList();
                Assert.Contains("MatchDeviceMediaMapping", imports);
                Assert.Contains("GetCustomFieldTypePrivacyLevelById", imports);

                var userId = new ObjectParameter("UserId", typeof(Guid));
                var itemId = new ObjectParameter("IssuableItemId", typeof(Guid));
                Assert.IsType<System.Data.EntityException>(Record.Exception(() => db.MatchDeviceMediaMapping(1, new byte[] { 1 }, userId, itemId)));
                Assert.IsType<System.Data.EntityException>(Record.Exception(() => db.ReadDeviceMediaMappingsByUserId(Guid.NewGuid()).ToList()));
            }
        }

        [Fact]
        public void EveryCalendarSetBecomesTSql()
        {
            using (var db = new ORMCalendar.CalendarBookingsEntities(CalendarConnection))
                EverySetBecomesTSql(db);
        }

        [Fact]
        public void LdapLoginCheckBecomesTSqlOnUsers()
        {
            using (var db = new BriroTo(FoxConnection))
            {
                string hash = "abc";
                string sql = Sql(db.Users.Where(u => u.Login == "admin").Where(u => u.Password == hash));
                Assert.Contains("FROM [dbo].[User] AS [Extent1]", sql);
                Assert.Contains("[Extent1].[Login]", sql);

                string template = Sql(db.Users.Include(u => u.Emails).Include(u => u.UserGroups).Include(u => u.HostLocations)
                    .Where(u => u.FirstName + u.LastName == "Template User" && u.IsEnabled));
                Assert.Contains("[dbo].[Email]", template);
                Assert.Contains("[dbo].[UserUserGroup]", template);
                Assert.Contains("[dbo].[UserHostLocation]", template);

                string history = Sql(from i in db.LDAPHistories join u in db.Users on i.UserID equals u.UserId where u.IsEnabled == true select i.UserID);
                Assert.Contains("[dbo].[LDAPHistory]", history);
            }
        }

        [Fact]
        public void SyncJobsQueriesBecomeTSql()
        {
            using (var db = new BriroTo(FoxConnection))
            {
                Assert.Contains("FROM [dbo].[DatabaseSetting]", Sql(db.DatabaseSettings.Where(ds => ds.Setting == "SyncVersion")));
                Assert.Contains("FROM [dbo].[UpdateScript]", Sql(db.UpdateScripts.Where(us => us.Version <= 40)));
                Guid user = Guid.NewGuid();
                Assert.Contains("FROM [dbo].[SyncLog]", Sql(db.SyncLogs.Where(sl => sl.UserId == user && sl.ComputerName == Environment.MachineName)));
            }
            using (var calendar = new ORMCalendar.CalendarBookingsEntities(CalendarConnection))
                Assert.Contains("FROM [dbo].[EmailServer]", Sql(calendar.EmailServers.Select(es => es)));
        }
    }
}

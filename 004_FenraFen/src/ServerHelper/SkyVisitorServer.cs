/*
 * Enumerates the databases on a SQL Server instance that carry an IsFoxDb extended property and
 * can read their provisioning flag and version. ServerDatabaseNames lists databases from the
 * server schema and checks each by connecting to it, and ServerDatabases wraps those names as
 * SkyVisitorDatabase records, querying each database's DatabaseSetting table when info is
 * requested. Both enumerations are lazy, so queries run only as results are iterated.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
namespace FenraFen.ServerHelper
{
    public struct SkyVisitorServer
    {
        private string server;
        private string connectionString;

        const string GetDatabaseSettingsQuery = "select Setting, Value from DatabaseSetting where Setting in ('IsProvisioned', 'DatabaseVersion')";
        /// <summary>
        /// With every argument default, fn_listextendedproperty returns the database-level
        /// properties of the connected database.
        /// </summary>
        const string GetExtendedPropertiesQuery = "SELECT [name] FROM fn_listextendedproperty(default, default, default, default, default, default, default)";

        /// <summary>
        /// Appends an unfilled "Database={0};" so String.Format can insert a name: "Server=s;"
        /// becomes "Server=s;Database=Sales;". ConnectionString therefore needs a trailing
        /// semicolon and no braces, which Format would treat as placeholders.
        /// </summary>
        public string DBConnString { get { return String.Format("{0}{1}", ConnectionString, "Database={0};"); } }
        public string Server { get { return server; } set { server = value; } }
        public string ConnectionString { get { return connectionString; } set { connectionString = value; } }

        /// <summary>
        /// Creates a new, unopened connection on every read; the caller owns and disposes it.
        /// </summary>
        public SqlConnection SqlConnection { get { return new SqlConnection(ConnectionString); } }
        public IEnumerable<string> ServerDatabaseNames
        {
            get
            {
                using (SqlConnection connection = this.SqlConnection)
                {
                    connection.Open();
                    // The schema table is fully loaded before Close, so the loop below needs no
                    // open server connection.
                    var databaseTable = connection.GetSchema("Databases");
                    connection.Close();
                    foreach (DataRow row in databaseTable.Rows)
                        {
                            string databaseName = (string)row["database_name"];
                            // Each candidate costs a separate connection and query to that
                            // database; if one can't be opened, Fill throws and enumeration stops.
                            if (verifyExtendedProperty(databaseName))
                                yield return databaseName;
                        }
                }
            }
        }
        private bool verifyExtendedProperty(string databaseName)
        {
            DataTable dtDatabaseValues = new DataTable();
            bool isFoxDb = false;
            string DatabaseConnString = String.Format(DBConnString, databaseName);
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(GetExtendedPropertiesQuery, DatabaseConnString))
            {
                sqlDataAdapter.Fill(dtDatabaseValues);
            }


            foreach (DataRow dr in dtDatabaseValues.Rows)
            {
                string extProp = (string)dr[0];
                if (extProp.Equals("IsFoxDb", StringComparison.InvariantCultureIgnoreCase)) { isFoxDb = true; }
            }

            return isFoxDb;
        }
        public IEnumerable<SkyVisitorDatabase> ServerDatabases(bool IncludeInfo = true)
        {
            // Names only, so IsProvisioned and DatabaseVersion stay null.
            if (!IncludeInfo)
            {
                foreach (var db in ServerDatabaseNames)
                    yield return new SkyVisitorDatabase() { DatabaseName = db };
            }
            else
            {
                foreach (var db in ServerDatabaseNames)
                {
                    DataTable dtDatabaseValues = new DataTable();
                    string DatabaseConnString = String.Format(DBConnString, db);
                    using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(GetDatabaseSettingsQuery, DatabaseConnString))
                    {
                        sqlDataAdapter.Fill(dtDatabaseValues);
                    }

                    // IsProvisioned starts false rather than null, so a database with no
                    // IsProvisioned row reads false; DatabaseConnString already holds the name, so
                    // the second Format leaves it unchanged.
                    SkyVisitorDatabase database = new SkyVisitorDatabase()
                    {
                        DatabaseName = db,
                        IsProvisioned = false,
                        ConnectionString = String.Format(DatabaseConnString, db)
                    };

                    foreach (DataRow dr in dtDatabaseValues.Rows)
                    {
                        string setting = (string)dr["Setting"];
                        if (setting.Equals("IsProvisioned", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Only the exact string "1" counts; "true" or " 1" leave it false.
                            database.IsProvisioned = ((string)dr["Value"]).Equals("1");
                        }
                        else if (setting.Equals("DatabaseVersion", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Version version = new Version();
                            // A value like "2.3.1" sets the version; an unparsable one leaves
                            // DatabaseVersion null.
                            if (Version.TryParse((string)dr["Value"], out version))
                            {
                                database.DatabaseVersion = version;
                            }
                            
                        }
                    }

                    yield return database;
                }
            }
        }
    }
    public class SkyVisitorDatabase
    {
        private string databaseName;
        private string connectionString;
        private bool? isProvisioned;
        private Version databaseVersion;

        public string DatabaseName { get { return databaseName; } set { databaseName = value; } }
        public string ConnectionString { get { return connectionString; } set { connectionString = value; } }
        public bool? IsProvisioned { get { return isProvisioned; } set { isProvisioned = value; } }
        public Version DatabaseVersion { get { return databaseVersion; } set { databaseVersion = value; } }

        public override string ToString()
        {
            // A null IsProvisioned prints as empty text, as does a null DatabaseVersion.
            return string.Format("Database Name: {0} | IsProvisioned: {1} | Database Version: {2}", DatabaseName, IsProvisioned.ToString(), DatabaseVersion);
        }
    }
}

/*
 * Static helpers for SQL Server that list the instances visible on the network and read change
 * information for named tables. LastUpdate asks the index usage statistics for the latest write to
 * any table in a comma-separated list. It checks the shared _CachedTimes first and stores only
 * successful results. UpdatedRecords and TableHasChanged read the "<table>_tracking" companion
 * tables: the first returns the ids changed since a time, the second the highest peer timestamp
 * across the tables. Each database method catches exceptions and reports failure through its
 * return value: a fixed date, null or zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using FenraFen;

namespace TorviDex
{
    public class SQLServer
    {
        /// <summary>
        /// The class and field are static, so one cache is shared by all callers in the process.
        /// LastUpdate is its only reader and writer here.
        /// </summary>
        private static CachedUpdateTimes _CachedTimes = new CachedUpdateTimes();

        #region Classes
        [Serializable()]
        public class SqlServerList : IComparable, ICloneable
        {
            public string ServerName { get; set; }
            public string InstanceName { get; set; }
            public string IsClustered { get; set; }
            public string Version { get; set; }

            public SqlServerList()
            {
                this.ServerName = string.Empty;
                this.InstanceName = string.Empty;
                this.IsClustered = string.Empty;
                this.Version = string.Empty;
            }

            #region ICloneable Members

            /// <summary>
            /// Copies the four string properties into a new instance; strings are immutable, so the
            /// copy does not change with the original.
            /// </summary>
            public object Clone()
            {
                try
                {
                    //check the object for null
                    if (this == null)
                    {
                        return null;
                    }

                    SqlServerList SSL = new SqlServerList()
                    {
                        ServerName = this.ServerName,
                        InstanceName = this.InstanceName,
                        IsClustered = this.IsClustered,
                        Version = this.Version
                    };
                    return SSL;
                }
                catch
                {
                    throw;
                }
            }

            #endregion

            #region IComparable Members

            /// <summary>
            /// Orders by ServerName alone using string.CompareTo, which is culture-sensitive, so
            /// two instances on one server compare equal. Passing null or any other type throws.
            /// </summary>
            public int CompareTo(object obj)
            {
                try
                {
                    SqlServerList CompareObj = obj as SqlServerList;
                    if (CompareObj == null)
                    {
                        throw new Exception("obj is not an instance of SqlServerList");
                    }

                    if (this == null)
                    {
                        return -1;
                    }

                    return this.ServerName.CompareTo(CompareObj.ServerName);
                }
                catch
                {
                    throw;
                }
            }
            #endregion
        }
        #endregion

        public static ArrayList GetInstanceName()
        {
            // Any failure returns null rather than an empty list, so callers must handle both.
            try
            {
                SqlServerList SSL = new SqlServerList();
                // GetDataSources returns a table whose columns are, in order, ServerName,
                // InstanceName, IsClustered and Version, and the loop reads them by position.
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                DataTable dataSources = instance.GetDataSources();

                ArrayList TSList = new ArrayList();

                foreach (System.Data.DataRow dr in dataSources.Rows)
                {
                    SSL = new SqlServerList();
                    SSL.ServerName = dr[0].ToString();
                    SSL.InstanceName = dr[1].ToString();
                    SSL.IsClustered = dr[2].ToString();
                    SSL.Version = dr[3].ToString();
                    TSList.Add(SSL);
                }
                return TSList;
            }
            catch { return null; }
        }

        public static DateTime LastUpdate(string ConnectionString, string TableNames)
        {
            DateTime Now = DateTime.Now;
            DateTime? CachedDate = null;
            // When CheckTable returns false, the database is not queried. The cached time is
            // returned if the cache supplied one, otherwise the fixed fallback date.
            if (!_CachedTimes.CheckTable(Now, TableNames, ref CachedDate))
            {
                if (CachedDate.HasValue)
                    return CachedDate.Value;
                return new DateTime(2000, 1, 1);
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    // Each comma-separated name becomes its own parameter: "Jobs,Users" gives IN
                    // (@t0,@t1) with @t0='Jobs' and @t1='Users'. Names are not trimmed, so "Jobs,
                    // Users" binds " Users".
                    string[] names = TableNames.Split(',');
                    // From here TableNames holds the quoted form "Jobs','Users", and that string
                    // is the key later passed to SaveUpdateTime.
                    TableNames = TableNames.Replace(",", "','");
                    string[] parameterNames = new string[names.Length];
                    for (int i = 0; i < names.Length; i++)
                        parameterNames[i] = "@t" + i;
                    // DB_ID limits the query to the current database, and TOP 1 with a descending
                    // sort returns the most recent write to any listed table. NOLOCK reads without
                    // waiting on locks.
                    string sql = String.Format("SELECT TOP 1 last_user_update FROM sys.dm_db_index_usage_stats WITH (NOLOCK) WHERE database_id = DB_ID(@db) AND OBJECT_NAME(OBJECT_ID) IN ({0}) AND last_user_update IS NOT NULL ORDER BY last_user_update DESC", string.Join(",", parameterNames));
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@db", conn.Database);
                    for (int i = 0; i < names.Length; i++)
                        cmd.Parameters.AddWithValue(parameterNames[i], names[i]);
                    conn.Open();
                    object result = cmd.ExecuteScalar();
                    // ExecuteScalar yields null when no row matches, which returns a second fixed
                    // date, distinct from the error one. Only a real time goes into the cache,
                    // recorded against the call's start time Now.
                    if (result != null)
                    {
                        DateTime dt = Convert.ToDateTime(result);
                        _CachedTimes.SaveUpdateTime(Now, TableNames, dt);
                        return dt;
                    }
                    else
                        return new DateTime(2001, 1, 1);
                }
            }
            catch
            {

            }
            // Reached after any exception.
            return new DateTime(2000, 1, 1);
        }

        public static List<Guid> UpdatedRecords(string ConnectionString, string TableName, DateTime UpdateTime)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    List<Guid> ids = new List<Guid>();
                    // Doubling ']' keeps the name inside its brackets in both identifiers.
                    string safeName = TableName.Replace("]", "]]");
                    // The key column is assumed to be the table name plus "Id"; the time is
                    // passed as a typed parameter so ">=" keeps sub-second changes.
                    string sql = String.Format("SELECT [{0}Id] FROM [{0}_tracking] WITH (NOLOCK) WHERE last_change_datetime >= @since ", safeName);
                    SqlCommand cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.Add("@since", SqlDbType.DateTime2).Value = UpdateTime;
                    conn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A value that does not parse as a Guid throws, and the whole call
                            // then returns null.
                            ids.Add(Guid.Parse(reader[0].ToString()));
                        }
                    }
                    conn.Close();
                    return ids;
                }
            }
            catch
            {

            }
            // null means failure, while an empty list means no changes since UpdateTime.
            return null;
        }

        public static long TableHasChanged(string ConnectionString, long LastTimeStamp, List<string> TableNames)
        {
            // Starts at 0, so 0 is returned when the connection fails or no table could be read.
            long Timestamp = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    foreach (string TableName in TableNames)
                    {
                        try
                        {
                            // MAX over an empty tracking table yields DBNull rather than null.
                            // Convert.ToInt64 then throws InvalidCastException, and the inner
                            // catch skips that table.
                            string sql = string.Format(@"SELECT cast(Max([local_update_peer_timestamp]) as bigint) FROM [dbo].[{0}_tracking] WITH (NOLOCK)", TableName.Replace("]", "]]"));
                            using (SqlCommand cmd = new SqlCommand(sql, conn))
                            {
                                object sqlResult = cmd.ExecuteScalar();
                                if (sqlResult != null)
                                {
                                    // Keeps the largest value, so tables at 120 and 95 give 120.
                                    if (Convert.ToInt64(sqlResult) > Timestamp)
                                        Timestamp = Convert.ToInt64(sqlResult);
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    conn.Close();
                }
            }
            catch
            {
            }
            return Timestamp;
        }
    }
}

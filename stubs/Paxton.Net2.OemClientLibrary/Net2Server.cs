// Stand-in for the Paxton Net2 server that the Net2 OEM client library talks to: an in-memory
// Net2 database (operators, users, cards, departments, access levels, third-party applications
// and references, events) for each host and port, seeded from a DataSet XML file: the file named
// by the NET2_SERVER_DATA environment variable, else Net2Server.xml beside this assembly, else an
// empty server.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Paxton.Net2.OemClientLibrary
{
    public class Net2Server
    {
        private static readonly Dictionary<string, Net2Server> _Servers = new Dictionary<string, Net2Server>(StringComparer.OrdinalIgnoreCase);

        public const int FieldCount = 14;
        public static readonly string[] FieldNames = Enum.GetNames(typeof(OemClient.FieldnameFlags));

        public DataSet Data { get; private set; }
        public bool AdvancedPermissions { get; set; }

        private Net2Server(DataSet data)
        {
            Data = data;
        }

        /// <summary>
        /// The server at that address, made from the seed file on first use.
        /// </summary>
        public static Net2Server Get(string host, int port)
        {
            lock (_Servers)
            {
                string key = host + ":" + port;
                if (!_Servers.TryGetValue(key, out Net2Server server))
                {
                    server = new Net2Server(Load(SeedFile()));
                    _Servers[key] = server;
                }
                return server;
            }
        }

        /// <summary>
        /// Replaces the server at that address with one holding the given data (a test's own server).
        /// </summary>
        public static Net2Server Start(string host, int port, DataSet data)
        {
            lock (_Servers)
            {
                Net2Server server = new Net2Server(Load(null));
                if (data != null)
                    server.Data.Merge(data, false, MissingSchemaAction.Ignore);
                _Servers[host + ":" + port] = server;
                return server;
            }
        }

        private static string SeedFile()
        {
            string file = Environment.GetEnvironmentVariable("NET2_SERVER_DATA");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Net2Server).Assembly.CodeBase).LocalPath), "Net2Server.xml");
            return File.Exists(file) ? file : null;
        }

        private static DataSet Load(string file)
        {
            DataSet data = new DataSet("Net2");
            Table(data, "Operators", "OperatorID:int", "Name", "Password");
            Table(data, "Users", new[] { "UserID:int", "AccessLevelID:int", "DepartmentID:int", "AntiPassbackUser:bool", "AlarmUser:bool", "FirstName", "MiddleName", "Surname",
                "Telephone", "Extension", "PIN", "Picture", "ActivationDate:date", "ExpiryDate:date", "Active:bool", "Fax", "TimeProfile:int" }.Concat(FieldNames).ToArray());
            Table(data, "Cards", "CardNumber:int", "CardTypeID:int", "UserID:int");
            Table(data, "Departments", "DepartmentID:int", "DepartmentName");
            Table(data, "AccessLevels", "AccessLevelID:int", "AccessLevelName");
            Table(data, "ThirdPartyApplications", "ThirdPartyAppID:int", "Name");
            Table(data, "ThirdPartyUsers", "ThirdPartyUserID:int", "UserID:int", "ThirdPartyAppID:int", "ThirdPartyRef");
            Table(data, "Events", "EventID:int", "EventDate:date", "EventType:int", "EventDescription", "UserID:int", "CardNo:int", "DeviceName", "DeviceAddress:int");
            if (file != null)
                data.ReadXml(file, XmlReadMode.IgnoreSchema);
            return data;
        }

        private static void Table(DataSet data, string name, params string[] columns)
        {
            DataTable table = data.Tables.Add(name);
            foreach (string column in columns)
            {
                string[] parts = column.Split(':');
                Type type = parts.Length == 1 ? typeof(string) : parts[1] == "int" ? typeof(int) : parts[1] == "bool" ? typeof(bool) : typeof(DateTime);
                table.Columns.Add(parts[0], type);
            }
        }

        /// <summary>
        /// The next free id of an integer column.
        /// </summary>
        internal int NextId(string table, string column)
        {
            DataTable t = Data.Tables[table];
            return t.Rows.Count == 0 ? 1 : t.AsEnumerable().Max(r => r.Field<int>(column)) + 1;
        }

        /// <summary>
        /// The tables and views a query may name: the tables themselves, "cards", and UsersEx and
        /// ThirdPartyUsersEx, which add the user's names and the department and access level names.
        /// </summary>
        internal DataTable View(string name)
        {
            DataTable users = Data.Tables["Users"];
            switch (name.ToLowerInvariant())
            {
                case "usersex":
                    DataTable usersEx = users.Copy();
                    usersEx.TableName = "UsersEx";
                    usersEx.Columns.Add("DepartmentName");
                    usersEx.Columns.Add("AccessLevelName");
                    foreach (DataRow row in usersEx.Rows)
                    {
                        row["DepartmentName"] = Lookup("Departments", "DepartmentID", row["DepartmentID"], "DepartmentName");
                        row["AccessLevelName"] = Lookup("AccessLevels", "AccessLevelID", row["AccessLevelID"], "AccessLevelName");
                    }
                    return usersEx;
                case "thirdpartyusersex":
                    DataTable refs = Data.Tables["ThirdPartyUsers"].Copy();
                    refs.TableName = "ThirdPartyUsersEx";
                    refs.Columns.Add("FirstName");
                    refs.Columns.Add("Surname");
                    foreach (DataRow row in refs.Rows)
                    {
                        row["FirstName"] = Lookup("Users", "UserID", row["UserID"], "FirstName");
                        row["Surname"] = Lookup("Users", "UserID", row["UserID"], "Surname");
                    }
                    return refs;
                default:
                    DataTable table = Data.Tables.Cast<DataTable>().FirstOrDefault(t => string.Equals(t.TableName, name, StringComparison.OrdinalIgnoreCase));
                    if (table == null)
                        throw new InvalidOperationException("Invalid object name '" + name + "'.");
                    return table.Copy();
            }
        }

        private object Lookup(string table, string keyColumn, object key, string column)
        {
            DataRow row = Data.Tables[table].AsEnumerable().FirstOrDefault(r => Equals(r[keyColumn], key));
            return row == null ? DBNull.Value : row[column];
        }

        private static readonly Regex SelectPattern = new Regex(
            @"^\s*SELECT\s+(?:TOP\s+(?<top>\d+)\s+)?(?<distinct>DISTINCT\s+)?(?<columns>.+?)\s+FROM\s+\[?(?<table>\w+)\]?(?:\s+(?:AS\s+)?(?!WHERE\b|ORDER\b)\w+)?(?:\s+WHERE\s+(?<where>.+?))?(?:\s+ORDER\s+BY\s+(?<order>.+?))?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Answers a single-table SELECT: TOP, DISTINCT, a column list or *, WHERE (in the
        /// expression language of DataTable.Select) and ORDER BY.
        /// </summary>
        internal DataSet Query(string sql)
        {
            Match m = SelectPattern.Match(sql);
            if (!m.Success)
                throw new InvalidOperationException("Only single-table SELECT statements are answered: " + sql);
            DataTable source = View(m.Groups["table"].Value);
            string where = m.Groups["where"].Success ? m.Groups["where"].Value.Replace("N'", "'") : null;
            string order = m.Groups["order"].Success ? m.Groups["order"].Value.Replace("[", "").Replace("]", "") : null;
            DataRow[] rows = source.Select(where, order);
            string[] columns = m.Groups["columns"].Value.Trim() == "*"
                ? source.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray()
                : m.Groups["columns"].Value.Split(',').Select(c => c.Trim().Trim('[', ']')).ToArray();
            DataTable result = (rows.Length > 0 ? rows.CopyToDataTable() : source.Clone()).DefaultView.ToTable(source.TableName, m.Groups["distinct"].Success, columns);
            if (m.Groups["top"].Success)
            {
                int top = int.Parse(m.Groups["top"].Value);
                while (result.Rows.Count > top)
                    result.Rows.RemoveAt(result.Rows.Count - 1);
            }
            DataSet set = new DataSet();
            set.Tables.Add(result);
            return set;
        }
    }
}

// Stand-in for SQL Server Management Objects (SMO): ServerConnection, Server and Database.Refresh,
// the members the product calls. The served packages do not take a System.Data.SqlClient
// connection on net48. Refresh reads nothing: the product keeps no result of it.
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(SqlConnection sqlConnection)
        {
            SqlConnectionObject = sqlConnection;
        }

        public SqlConnection SqlConnectionObject { get; private set; }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
        }

        public ServerConnection ConnectionContext { get; private set; }
    }

    public class Database
    {
        public Database(Server parent, string name)
        {
            Parent = parent;
            Name = name;
        }

        public Server Parent { get; private set; }
        public string Name { get; private set; }

        public void Refresh()
        {
        }
    }
}

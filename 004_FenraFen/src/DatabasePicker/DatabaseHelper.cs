using System.Data.SqlClient;

namespace FenraFen.DatabasePicker
{
    public static class DatabaseHelper
    {
        /// <summary>
        /// True when a SQL Server log-in with these details opens the database.
        /// </summary>
        public static bool TestConnection(string DataSource, string UserId, string Password, string Database)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                DataSource = DataSource,
                UserID = UserId,
                Password = Password,
                InitialCatalog = Database,
                ConnectTimeout = 15
            };
            try
            {
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}

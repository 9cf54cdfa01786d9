// Stand-in for System.Data.OracleClient and the Oracle server, which can't be had here.
// Only the members that BATCHUPLOAD calls. Each query goes unchanged to SQLite, in the file
// named by the connection string's data source plus ".db" in the working directory.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OracleClient
{
    public class OracleConnection
    {
        public string DataSource;

        public OracleConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            DataSource = (string)builder["data source"];
        }
    }

    public class OracleCommand
    {
        public CommandType CommandType;
        public OracleConnection Connection;
        public string CommandText;
    }

    public class OracleDataAdapter
    {
        private OracleCommand command;

        public OracleDataAdapter(OracleCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Opens the connection for this one query, fills a table named "Table" and closes it again.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + command.Connection.DataSource + ".db;Mode=ReadWrite;Pooling=False"))
            {
                connection.Open();
                SqliteCommand query = connection.CreateCommand();
                query.CommandText = command.CommandText;
                using (SqliteDataReader reader = query.ExecuteReader())
                {
                    DataTable table = new DataTable("Table");
                    table.Load(reader);
                    dataSet.Tables.Add(table);
                    return table.Rows.Count;
                }
            }
        }
    }
}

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
                    DataTable schema = reader.GetSchemaTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A repeated name gets a number, as in a DataAdapter: WABEZ, WABEZ1.
                        string name = reader.GetName(i);
                        for (int n = 1; table.Columns.Contains(name); n++)
                        {
                            name = reader.GetName(i) + n;
                        }
                        // SQLite types an expression such as MAINKEY or Photo by its first value, and
                        // as BLOB where there is none; these expressions are text, as in Oracle.
                        bool expression = schema.Rows[i]["BaseColumnName"] as string is null or "";
                        table.Columns.Add(name, expression ? typeof(string) : reader.GetFieldType(i));
                    }
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                    dataSet.Tables.Add(table);
                    return table.Rows.Count;
                }
            }
        }
    }
}

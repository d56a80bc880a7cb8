// Stand-in for Jet OLEDB (Microsoft Access), which Mono's System.Data.OleDb does not implement.
// It holds only the members that SettingsDataAccess calls and hands each on to Mono.Data.Sqlite:
// the database file (RENVITECConfig.mdb) is a SQLite file made from RENVITECConfig.sql.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private string dataSource = "";
        internal SqliteConnection Connection;

        //Takes the Data Source of a Jet connection string; a backslash separates folders there
        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    dataSource = pair[1].Trim().Replace('\\', Path.DirectorySeparatorChar);
            }
        }

        //Jet does not create a missing database file
        public void Open()
        {
            if (!File.Exists(dataSource))
                throw new FileNotFoundException("Could not find file '" + dataSource + "'.", dataSource);
            Connection = new SqliteConnection("Data Source=" + dataSource);
            Connection.Open();
        }

        public void Close()
        {
            if (Connection != null)
                Connection.Close();
        }
    }

    public class OleDbCommand
    {
        private SqliteCommand command;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            command = new SqliteCommand(ToSqlite(cmdText), connection.Connection);
        }

        //Jet's "Delete * from" is "Delete from" in SQLite
        internal static string ToSqlite(string cmdText)
        {
            return Regex.Replace(cmdText, @"\bDelete\s+\*\s+from\b", "Delete from", RegexOptions.IgnoreCase);
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        //Jet answers Count(*) as an Int32, SQLite as an Int64
        public object ExecuteScalar()
        {
            object value = command.ExecuteScalar();
            return value is long ? (object)Convert.ToInt32(value) : value;
        }
    }

    public class OleDbDataAdapter
    {
        internal SqliteDataAdapter Adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            Adapter = new SqliteDataAdapter(OleDbCommand.ToSqlite(selectCommandText), selectConnection.Connection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Adapter.Fill(dataSet, srcTable);
        }
    }

    public class OleDbCommandBuilder
    {
        private SqliteCommandBuilder builder;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            builder = new SqliteCommandBuilder(adapter.Adapter);
        }
    }
}

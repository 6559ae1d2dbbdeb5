// Stand-in for SQL Server and its client, System.Data.SqlClient, which can't be had here: only the
// classes and members that this program calls. They hand the work to SQLite through Mono.Data.Sqlite.
// The database is the file that AttachDbFilename names, taken by its file name from the folder that
// the environment variable SQL_DATA_DIR names (the current folder when it is unset).
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string AttachDBFilename
        {
            get { object value; return TryGetValue("AttachDbFilename", out value) ? (string)value : ""; }
            set { this["AttachDbFilename"] = value; }
        }
    }

    internal class SqlConnection
    {
        internal SqliteConnection sqlite;

        public SqlConnection() { }

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void Open()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            string name = builder.AttachDBFilename;
            name = name.Substring(name.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            string file = Path.Combine(Environment.GetEnvironmentVariable("SQL_DATA_DIR") ?? "", name);
            // SQL Server fails to attach a file that isn't there; SQLite would make a new one.
            if (!File.Exists(file))
                throw new SqlException("Kan ikke åpne databasefilen " + file, null);
            sqlite = new SqliteConnection("Data Source=" + file);
            SqlCommand.Run(delegate { sqlite.Open(); return 0; });
        }

        public void Close()
        {
            if (sqlite != null)
                sqlite.Close();
        }
    }

    internal class SqlCommand
    {
        public SqlCommand()
        {
            Parameters = new SqlParameterCollection();
            CommandType = CommandType.Text;
        }

        public SqlCommand(string commandText, SqlConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
                return Run(command.ExecuteNonQuery);
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(Run(Prepare().ExecuteReader));
        }

        private SqliteCommand Prepare()
        {
            // SQL Server reads a number followed straight by a word, as in "DomeneNr=3order by", as
            // two tokens; SQLite needs a space between them.
            string sql = Regex.Replace(CommandText, @"\b(\d+)(?=[A-Za-z_])", "$1 ");
            SqliteCommand command = new SqliteCommand(sql, Connection.sqlite);
            // SQL Server ignores parameters that the SQL doesn't name.
            foreach (SqlParameter parameter in Parameters)
                if (Regex.IsMatch(sql, Regex.Escape(parameter.ParameterName) + @"\b"))
                    command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
            return command;
        }

        internal static T Run<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException e)
            {
                throw new SqlException(e.Message, e);
            }
        }
    }

    internal class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; private set; }
        public object Value { get; private set; }
    }

    internal class SqlParameterCollection : List<SqlParameter>
    {
        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter parameter = new SqlParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    internal class SqlDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public object this[int i]
        {
            get { return reader[i]; }
        }

        public bool Read()
        {
            return SqlCommand.Run(reader.Read);
        }

        public int GetInt32(int i)
        {
            return reader.GetInt32(i);
        }

        public SqlString GetSqlString(int i)
        {
            return reader.IsDBNull(i) ? SqlString.Null : new SqlString(reader.GetString(i));
        }

        public void Close()
        {
            reader.Close();
        }
    }

    internal class SqlException : DbException
    {
        public SqlException(string message, Exception innerException) : base(message, innerException) { }
    }
}

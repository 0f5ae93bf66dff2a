// Stand-in for the Microsoft Jet OLE DB provider behind System.Data.OleDb, which runs on Windows
// only. It holds just the members the project calls and hands their SQL to SQLite through
// Microsoft.Data.Sqlite. The file named by "data source" holds SQL text, which Open loads into an
// in-memory database; Jet's double-quoted string literals are turned on for it.
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string m_file;
        private SqliteConnection m_sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder words = new DbConnectionStringBuilder { ConnectionString = connectionString };
            m_file = Convert.ToString(words["data source"]);
        }

        public void Open()
        {
            // As Jet does, fail when the database file is missing.
            if (!File.Exists(m_file))
                throw new FileNotFoundException("Could not find file '" + m_file + "'.", m_file);

            m_sqlite = new SqliteConnection("Data Source=:memory:");
            m_sqlite.Open();
            SQLitePCL.raw.sqlite3_db_config(m_sqlite.Handle, 1013 /* SQLITE_DBCONFIG_DQS_DML */, 1, out _);

            using SqliteCommand load = m_sqlite.CreateCommand();
            load.CommandText = File.ReadAllText(m_file);
            load.ExecuteNonQuery();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(m_sqlite.CreateCommand());
        }

        public void Close()
        {
            m_sqlite?.Close();
        }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand m_command;

        internal OleDbCommand(SqliteCommand command)
        {
            m_command = command;
        }

        public string CommandText
        {
            get { return m_command.CommandText; }
            set { m_command.CommandText = value; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(m_command.ExecuteReader());
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader m_reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            m_reader = reader;
        }

        public object this[string name] => m_reader[name];

        public bool Read()
        {
            return m_reader.Read();
        }

        public void Close()
        {
            m_reader.Close();
        }

        public void Dispose()
        {
            m_reader.Dispose();
        }
    }
}

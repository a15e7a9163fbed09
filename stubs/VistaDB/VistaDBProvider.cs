// Replaces the VistaDB ADO.NET provider (VistaDB.Provider) and its exception type
// (VistaDB.Diagnostic.VistaDBException). The embedded database is kept in a SQLite file reached
// through Mono.Data.Sqlite. A connection string that is not key=value pairs names the database
// file itself; a relative file name is taken from the program's folder.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace VistaDB.Diagnostic
{
    /// <summary>
    /// In this stub the exception always comes from SqliteException text; VistaDB raises its own
    /// engine messages and error numbers.
    /// </summary>
    public class VistaDBException : DbException
    {
        public VistaDBException(string message)
            : base(message)
        {
        }

        public VistaDBException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

namespace VistaDB.Provider
{
    using VistaDB.Diagnostic;

    public sealed class VistaDBConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private SqliteConnection inner;

        public VistaDBConnection()
        {
        }

        public VistaDBConnection(string connectionString)
        {
            this.connectionString = connectionString ?? string.Empty;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? string.Empty; }
        }

        public override string Database
        {
            get { return Path.GetFileNameWithoutExtension(DataSource); }
        }

        public override string DataSource
        {
            get { return GetDatabaseFile(connectionString); }
        }

        public override string ServerVersion
        {
            // This stub always reports "SQLite"; VistaDB's connection reports the version of its
            // own engine.
            get { return "SQLite"; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : inner.State; }
        }

        internal SqliteConnection Inner
        {
            get { return inner; }
        }

        /// <summary>
        /// The database file a connection string names: the Data Source of key=value pairs, or
        /// the whole text when it is not key=value pairs. Relative names are taken from the
        /// program's folder.
        /// </summary>
        public static string GetDatabaseFile(string connectionString)
        {
            string file = (connectionString ?? string.Empty).Trim();
            if (file.IndexOf('=') >= 0)
            {
                string found = null;
                foreach (string part in file.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq <= 0)
                        continue;
                    string key = part.Substring(0, eq).Trim().ToLowerInvariant();
                    if (key == "data source" || key == "datasource" || key == "database" || key == "uri")
                        found = part.Substring(eq + 1).Trim().Trim('\'', '"');
                }
                if (found != null)
                    file = found;
            }
            if (file.Length == 0)
                throw new VistaDBException("The connection string names no database file.");
            if (!Path.IsPathRooted(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            return file;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            try
            {
                string file = GetDatabaseFile(connectionString);
                string dir = Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                inner = new SqliteConnection("Data Source=" + file + ";Version=3;");
                inner.Open();
            }
            catch (SqliteException ex)
            {
                inner = null;
                throw new VistaDBException(ex.Message, ex);
            }
        }

        public override void Close()
        {
            if (inner != null)
            {
                inner.Close();
                inner.Dispose();
                inner = null;
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (inner == null)
                throw new InvalidOperationException("The connection is not open.");
            return inner.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            VistaDBCommand cmd = new VistaDBCommand();
            cmd.Connection = this;
            return cmd;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }

    public sealed class VistaDBCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private VistaDBConnection connection;

        public VistaDBCommand()
        {
        }

        public VistaDBCommand(string commandText)
        {
            inner.CommandText = commandText;
        }

        public VistaDBCommand(string commandText, VistaDBConnection connection)
        {
            inner.CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return CommandType.Text; }
            set { }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new VistaDBConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (VistaDBConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return inner.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (SqliteTransaction)value; }
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }

        public override void Prepare()
        {
        }

        private void Bind()
        {
            if (connection == null || connection.Inner == null)
                throw new InvalidOperationException("The command has no open connection.");
            inner.Connection = connection.Inner;
            // VistaDB keeps GUIDs as values of their own; here they are stored as their text so
            // that a key written by one command is found again by the next.
            foreach (SqliteParameter p in inner.Parameters)
            {
                if (p.Value is Guid)
                {
                    p.DbType = DbType.String;
                    p.Value = ((Guid)p.Value).ToString();
                }
                else if (p.Value == null)
                {
                    p.Value = DBNull.Value;
                }
            }
        }

        public override int ExecuteNonQuery()
        {
            Bind();
            try
            {
                return inner.ExecuteNonQuery();
            }
            catch (SqliteException ex)
            {
                throw new VistaDBException(ex.Message, ex);
            }
        }

        public override object ExecuteScalar()
        {
            Bind();
            try
            {
                return inner.ExecuteScalar();
            }
            catch (SqliteException ex)
            {
                throw new VistaDBException(ex.Message, ex);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Bind();
            try
            {
                return inner.ExecuteReader(behavior);
            }
            catch (SqliteException ex)
            {
                throw new VistaDBException(ex.Message, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

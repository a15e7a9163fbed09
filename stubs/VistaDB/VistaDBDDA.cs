// Replaces VistaDB's direct data access (DDA) API: the engine, databases, table schemas and
// cursor-style tables that the activation window uses. Each database is a SQLite file reached
// through the VistaDB provider replacement; a table keeps one current row that Insert, First and
// Next select and Post writes back.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using VistaDB.Diagnostic;
using VistaDB.Provider;

namespace VistaDB
{
    public enum VistaDBType
    {
        Unknown = 0,
        Char = 1,
        NChar = 2,
        VarChar = 3,
        NVarChar = 4,
        Text = 5,
        NText = 6,
        TinyInt = 7,
        SmallInt = 8,
        BigInt = 9,
        Bit = 10,
        Int = 11,
        Real = 12,
        Float = 13,
        Decimal = 14,
        Money = 15,
        SmallMoney = 16,
        VarBinary = 17,
        Image = 18,
        DateTime = 19,
        SmallDateTime = 20,
        UniqueIdentifier = 21,
        Timestamp = 22
    }

    public enum VistaDBDatabaseOpenMode
    {
        ExclusiveReadWrite = 0,
        ExclusiveReadOnly = 1,
        NonexclusiveReadWrite = 2,
        NonexclusiveReadOnly = 3
    }

    public interface IVistaDBValue
    {
        object Value { get; set; }
        bool IsNull { get; }
        VistaDBType Type { get; }
    }
}

namespace VistaDB.DDA
{
    public interface IVistaDBDDA : IDisposable
    {
        IVistaDBDatabase CreateDatabase(string fileName, bool stayExclusive, string encryptionPassword, int pageSize, int LCID, bool caseSensitive);
        IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionPassword);
    }

    public interface IVistaDBDatabase : IDisposable
    {
        string Name { get; }
        IVistaDBTableSchema NewTable(string tableName);
        IVistaDBTable CreateTable(IVistaDBTableSchema schema, bool exclusive, bool readOnly);
        IVistaDBTable OpenTable(string tableName, bool exclusive, bool readOnly);
        void Close();
    }

    public interface IVistaDBTableSchema
    {
        string Name { get; }
        void AddColumn(string columnName, VistaDBType type);
        void AddColumn(string columnName, VistaDBType type, int maxLength);
        void AddColumn(string columnName, VistaDBType type, int maxLength, int codePage);
        void DefineIdentity(string columnName, string seedExpression, string stepExpression);
        void DefineIndex(string indexName, string keyExpression, bool primary, bool unique);
    }

    public interface IVistaDBTable : IDisposable
    {
        string Name { get; }
        long RowCount { get; }
        bool EndOfTable { get; }
        void First();
        void Next();
        void Insert();
        void Post();
        void Delete();
        IVistaDBValue Get(string columnName);
        void PutString(string columnName, string value);
        void PutInt32(string columnName, int value);
        void PutInt64(string columnName, long value);
        void PutBoolean(string columnName, bool value);
        void PutDateTime(string columnName, DateTime value);
        void PutFromObject(string columnName, object value);
        void PutNull(string columnName);
        void Close();
    }

    /// <summary>The engine entry point: VistaDBEngine.Connections.OpenDDA().</summary>
    public static class VistaDBEngine
    {
        private static readonly VistaDBEngineConnections connections = new VistaDBEngineConnections();

        public static VistaDBEngineConnections Connections
        {
            get { return connections; }
        }
    }

    public sealed class VistaDBEngineConnections
    {
        public IVistaDBDDA OpenDDA()
        {
            return new DDAEngine();
        }
    }

    internal sealed class DDAEngine : IVistaDBDDA
    {
        /// <summary>
        /// Page size, locale, case sensitivity, exclusivity and the encryption password are ignored
        /// in this stub, unlike VistaDB, which creates the database with them.
        /// </summary>
        public IVistaDBDatabase CreateDatabase(string fileName, bool stayExclusive, string encryptionPassword, int pageSize, int LCID, bool caseSensitive)
        {
            string file = VistaDBConnection.GetDatabaseFile(fileName);
            if (File.Exists(file))
                throw new VistaDBException("Database already exists: " + file);
            return new DDADatabase(file, false);
        }

        /// <summary>
        /// Only read-only is taken from the mode here and the password is ignored, while VistaDB
        /// also opens the file exclusively or shared as the mode says and needs the password for an
        /// encrypted database.
        /// </summary>
        public IVistaDBDatabase OpenDatabase(string fileName, VistaDBDatabaseOpenMode mode, string encryptionPassword)
        {
            string file = VistaDBConnection.GetDatabaseFile(fileName);
            if (!File.Exists(file))
                throw new VistaDBException("Database not found: " + file);
            return new DDADatabase(file, mode == VistaDBDatabaseOpenMode.ExclusiveReadOnly || mode == VistaDBDatabaseOpenMode.NonexclusiveReadOnly);
        }

        public void Dispose()
        {
        }
    }

    internal sealed class DDAValue : IVistaDBValue
    {
        public DDAValue(object value, VistaDBType type)
        {
            Value = value;
            Type = type;
        }

        public object Value { get; set; }

        public bool IsNull
        {
            get { return Value == null || Value is DBNull; }
        }

        public VistaDBType Type { get; private set; }

        public override string ToString()
        {
            return IsNull ? string.Empty : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    internal sealed class DDASchema : IVistaDBTableSchema
    {
        internal readonly List<KeyValuePair<string, VistaDBType>> Columns = new List<KeyValuePair<string, VistaDBType>>();
        internal string Identity;
        internal string PrimaryKey;

        public DDASchema(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void AddColumn(string columnName, VistaDBType type)
        {
            Columns.Add(new KeyValuePair<string, VistaDBType>(columnName, type));
        }

        /// <summary>
        /// The maximum length is dropped in this stub, while VistaDB keeps it in the column
        /// definition.
        /// </summary>
        public void AddColumn(string columnName, VistaDBType type, int maxLength)
        {
            AddColumn(columnName, type);
        }

        /// <summary>
        /// Maximum length and code page are both dropped here, while VistaDB keeps them in the
        /// column definition.
        /// </summary>
        public void AddColumn(string columnName, VistaDBType type, int maxLength, int codePage)
        {
            AddColumn(columnName, type);
        }

        /// <summary>
        /// Seed and step are ignored, so identity values come from SQLite AUTOINCREMENT, starting
        /// at 1 and stepping by 1. VistaDB evaluates the given seed and step expressions instead.
        /// </summary>
        public void DefineIdentity(string columnName, string seedExpression, string stepExpression)
        {
            Identity = columnName;
        }

        /// <summary>
        /// Only a primary index is kept, and only as a column-level primary key. Other indexes and
        /// unique constraints are never created here, unlike VistaDB, which builds them.
        /// </summary>
        public void DefineIndex(string indexName, string keyExpression, bool primary, bool unique)
        {
            if (primary)
                PrimaryKey = keyExpression;
        }

        internal static string SqlType(VistaDBType type)
        {
            switch (type)
            {
                case VistaDBType.TinyInt:
                case VistaDBType.SmallInt:
                case VistaDBType.Int:
                case VistaDBType.BigInt:
                    return "INTEGER";
                case VistaDBType.Bit:
                    return "BIT";
                case VistaDBType.Real:
                case VistaDBType.Float:
                    return "REAL";
                case VistaDBType.Decimal:
                case VistaDBType.Money:
                case VistaDBType.SmallMoney:
                    return "DECIMAL";
                case VistaDBType.DateTime:
                case VistaDBType.SmallDateTime:
                    return "DATETIME";
                case VistaDBType.VarBinary:
                case VistaDBType.Image:
                case VistaDBType.Timestamp:
                    return "BLOB";
                default:
                    return "TEXT";
            }
        }
    }

    internal sealed class DDADatabase : IVistaDBDatabase
    {
        internal readonly VistaDBConnection Connection;
        internal readonly bool ReadOnly;

        public DDADatabase(string file, bool readOnly)
        {
            ReadOnly = readOnly;
            Connection = new VistaDBConnection(file);
            Connection.Open();
            Name = file;
        }

        public string Name { get; private set; }

        public IVistaDBTableSchema NewTable(string tableName)
        {
            return new DDASchema(tableName);
        }

        public IVistaDBTable CreateTable(IVistaDBTableSchema schema, bool exclusive, bool readOnly)
        {
            DDASchema s = (DDASchema)schema;
            StringBuilder sql = new StringBuilder("CREATE TABLE [" + s.Name + "] (");
            for (int i = 0; i < s.Columns.Count; i++)
            {
                string name = s.Columns[i].Key;
                if (i > 0)
                    sql.Append(", ");
                sql.Append("[" + name + "] " + DDASchema.SqlType(s.Columns[i].Value));
                if (name == s.Identity)
                    sql.Append(" PRIMARY KEY AUTOINCREMENT");
                else if (name == s.PrimaryKey)
                    sql.Append(" PRIMARY KEY");
            }
            sql.Append(")");
            Execute(sql.ToString());
            return OpenTable(s.Name, exclusive, readOnly);
        }

        public IVistaDBTable OpenTable(string tableName, bool exclusive, bool readOnly)
        {
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name";
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@name";
                p.Value = tableName;
                cmd.Parameters.Add(p);
                if (Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture) == 0)
                    throw new VistaDBException("Table not found: " + tableName);
            }
            return new DDATable(this, tableName, readOnly || ReadOnly);
        }

        internal void Execute(string sql)
        {
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            Connection.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    internal sealed class DDATable : IVistaDBTable
    {
        private readonly DDADatabase db;
        private readonly bool readOnly;
        private readonly List<string> columns = new List<string>();
        private readonly List<VistaDBType> types = new List<VistaDBType>();
        private Dictionary<string, object> row;
        private long rowId = -1;
        private bool inserting;

        public DDATable(DDADatabase db, string name, bool readOnly)
        {
            this.db = db;
            this.readOnly = readOnly;
            Name = name;
            using (DbCommand cmd = db.Connection.CreateCommand())
            {
                cmd.CommandText = "PRAGMA table_info([" + name + "])";
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        columns.Add(Convert.ToString(r["name"], CultureInfo.InvariantCulture));
                        types.Add(TypeOf(Convert.ToString(r["type"], CultureInfo.InvariantCulture)));
                    }
                }
            }
            First();
        }

        public string Name { get; private set; }

        public long RowCount
        {
            get { return Convert.ToInt64(Scalar("SELECT COUNT(*) FROM [" + Name + "]", -1), CultureInfo.InvariantCulture); }
        }

        public bool EndOfTable
        {
            get { return row == null; }
        }

        private static VistaDBType TypeOf(string sqlType)
        {
            switch ((sqlType ?? string.Empty).ToUpperInvariant())
            {
                case "INTEGER": return VistaDBType.Int;
                case "BIT": return VistaDBType.Bit;
                case "REAL": return VistaDBType.Float;
                case "DECIMAL": return VistaDBType.Decimal;
                case "DATETIME": return VistaDBType.DateTime;
                case "BLOB": return VistaDBType.VarBinary;
                default: return VistaDBType.NVarChar;
            }
        }

        private object Scalar(string sql, long id)
        {
            using (DbCommand cmd = db.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameter(cmd, "@id", id);
                return cmd.ExecuteScalar();
            }
        }

        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }

        private void Move(string sql)
        {
            row = null;
            inserting = false;
            using (DbCommand cmd = db.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameter(cmd, "@id", rowId);
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        rowId = Convert.ToInt64(r.GetValue(0), CultureInfo.InvariantCulture);
                        row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 1; i < r.FieldCount; i++)
                            row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                    }
                }
            }
        }

        public void First()
        {
            Move("SELECT rowid, * FROM [" + Name + "] ORDER BY rowid LIMIT 1");
        }

        public void Next()
        {
            if (row != null)
                Move("SELECT rowid, * FROM [" + Name + "] WHERE rowid > @id ORDER BY rowid LIMIT 1");
        }

        public void Insert()
        {
            row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            inserting = true;
        }

        private void CheckWritable()
        {
            if (readOnly)
                throw new VistaDBException("Table is read only: " + Name);
            if (row == null)
                throw new VistaDBException("No current row in table " + Name);
        }

        public void Post()
        {
            CheckWritable();
            List<string> names = new List<string>();
            foreach (string c in columns)
            {
                if (row.ContainsKey(c))
                    names.Add(c);
            }
            using (DbCommand cmd = db.Connection.CreateCommand())
            {
                StringBuilder sql = new StringBuilder();
                if (inserting)
                {
                    sql.Append("INSERT INTO [" + Name + "] (");
                    StringBuilder values = new StringBuilder();
                    for (int i = 0; i < names.Count; i++)
                    {
                        sql.Append((i > 0 ? ", [" : "[") + names[i] + "]");
                        values.Append((i > 0 ? ", @p" : "@p") + i);
                    }
                    if (names.Count == 0)
                        sql.Length = sql.Length - 2;
                    sql.Append(names.Count == 0 ? " DEFAULT VALUES" : ") VALUES (" + values + ")");
                }
                else
                {
                    if (names.Count == 0)
                        return;
                    sql.Append("UPDATE [" + Name + "] SET ");
                    for (int i = 0; i < names.Count; i++)
                        sql.Append((i > 0 ? ", [" : "[") + names[i] + "] = @p" + i);
                    sql.Append(" WHERE rowid = @id");
                    AddParameter(cmd, "@id", rowId);
                }
                for (int i = 0; i < names.Count; i++)
                    AddParameter(cmd, "@p" + i, row[names[i]]);
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
            }
            if (inserting)
                rowId = Convert.ToInt64(Scalar("SELECT last_insert_rowid()", -1), CultureInfo.InvariantCulture);
            Move("SELECT rowid, * FROM [" + Name + "] WHERE rowid = @id");
        }

        public void Delete()
        {
            CheckWritable();
            using (DbCommand cmd = db.Connection.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM [" + Name + "] WHERE rowid = @id";
                AddParameter(cmd, "@id", rowId);
                cmd.ExecuteNonQuery();
            }
            Next();
            if (row == null)
                First();
        }

        public IVistaDBValue Get(string columnName)
        {
            int index = columns.FindIndex(c => string.Equals(c, columnName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                throw new VistaDBException("Column not found: " + columnName);
            object value = null;
            if (row != null)
                row.TryGetValue(columnName, out value);
            VistaDBType type = types[index];
            if (value != null && !(value is DBNull))
            {
                if (type == VistaDBType.Int)
                    value = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                else if (type == VistaDBType.Bit)
                    value = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                else if (type == VistaDBType.DateTime && !(value is DateTime))
                    value = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
            return new DDAValue(value, type);
        }

        public void PutFromObject(string columnName, object value)
        {
            CheckWritable();
            if (!columns.Exists(c => string.Equals(c, columnName, StringComparison.OrdinalIgnoreCase)))
                throw new VistaDBException("Column not found: " + columnName);
            row[columnName] = value;
        }

        public void PutString(string columnName, string value)
        {
            PutFromObject(columnName, value);
        }

        public void PutInt32(string columnName, int value)
        {
            PutFromObject(columnName, value);
        }

        public void PutInt64(string columnName, long value)
        {
            PutFromObject(columnName, value);
        }

        public void PutBoolean(string columnName, bool value)
        {
            PutFromObject(columnName, value);
        }

        public void PutDateTime(string columnName, DateTime value)
        {
            PutFromObject(columnName, value);
        }

        public void PutNull(string columnName)
        {
            PutFromObject(columnName, null);
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}

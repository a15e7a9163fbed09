// Replaces EntitySpaces.Interfaces and EntitySpaces.Loader: the connection registry
// (esConfigSettings.ConnectionInfo.Connections), connection elements, column metadata and the
// provider factory that opens an ADO.NET connection for an element (the VistaDB replacement for
// embedded files, System.Data.SqlClient for a SQL Server connection string).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace EntitySpaces.Interfaces
{
    public enum esSqlAccessType
    {
        DynamicSQL,
        StoredProcedure
    }

    public enum esConjunction
    {
        And,
        Or
    }

    public enum esOrderByDirection
    {
        Ascending,
        Descending
    }

    public class esConnectionElement
    {
        public string Name { get; set; }
        public string ConnectionString { get; set; }
        public string Provider { get; set; }
        public string ProviderClass { get; set; }
        public esSqlAccessType SqlAccessType { get; set; }
        public string ProviderMetadataKey { get; set; }
        public string DatabaseVersion { get; set; }
    }

    /// <summary>
    /// The registered connections, found by Name. Adding an element whose Name is already
    /// registered replaces the earlier one.
    /// </summary>
    public class esConnectionElementCollection : IEnumerable<esConnectionElement>
    {
        private readonly List<esConnectionElement> items = new List<esConnectionElement>();

        public int Count
        {
            get { lock (items) return items.Count; }
        }

        public esConnectionElement this[string name]
        {
            get
            {
                lock (items)
                {
                    return items.Find(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        public void Add(esConnectionElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            lock (items)
            {
                items.RemoveAll(e => string.Equals(e.Name, element.Name, StringComparison.OrdinalIgnoreCase));
                items.Add(element);
            }
        }

        public IEnumerator<esConnectionElement> GetEnumerator()
        {
            lock (items)
                return new List<esConnectionElement>(items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class esConnectionInfo
    {
        private readonly esConnectionElementCollection connections = new esConnectionElementCollection();

        public esConnectionElementCollection Connections
        {
            get { return connections; }
        }

        /// <summary>Name of the connection used when a collection names none.</summary>
        public string Default { get; set; }
    }

    public static class esConfigSettings
    {
        private static readonly esConnectionInfo connectionInfo = new esConnectionInfo();

        public static esConnectionInfo ConnectionInfo
        {
            get { return connectionInfo; }
        }
    }

    public class esColumnMetadata
    {
        public esColumnMetadata(string name, int ordinal, Type type, bool isInPrimaryKey)
        {
            Name = name;
            PropertyName = name;
            Ordinal = ordinal;
            Type = type;
            IsInPrimaryKey = isInPrimaryKey;
        }

        public string Name { get; private set; }
        public string PropertyName { get; private set; }
        public int Ordinal { get; private set; }
        public Type Type { get; private set; }
        public bool IsInPrimaryKey { get; private set; }
    }

    public class esColumnMetadataCollection : IEnumerable<esColumnMetadata>
    {
        private readonly List<esColumnMetadata> items = new List<esColumnMetadata>();

        public int Count
        {
            get { return items.Count; }
        }

        public esColumnMetadata this[int index]
        {
            get { return items[index]; }
        }

        public void Add(esColumnMetadata column)
        {
            items.Add(column);
        }

        public esColumnMetadata FindByPropertyName(string propertyName)
        {
            return items.Find(c => string.Equals(c.PropertyName, propertyName, StringComparison.OrdinalIgnoreCase));
        }

        public esColumnMetadata FindByColumnName(string columnName)
        {
            return items.Find(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase));
        }

        public List<esColumnMetadata> PrimaryKeys
        {
            get { return items.FindAll(c => c.IsInPrimaryKey); }
        }

        public IEnumerator<esColumnMetadata> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>What a generated class says about its table.</summary>
    public class esMeta
    {
        public esMeta(string tableName, esColumnMetadataCollection columns)
        {
            Destination = tableName;
            Columns = columns;
        }

        public string Destination { get; private set; }
        public esColumnMetadataCollection Columns { get; private set; }
    }

    public interface IDataProviderFactory
    {
        DbConnection CreateConnection(esConnectionElement element);
    }

    public static class esProviderFactory
    {
        public static IDataProviderFactory Factory { get; set; }

        internal static DbConnection Open(string connectionName)
        {
            esConnectionElement element = null;
            if (!string.IsNullOrEmpty(connectionName))
                element = esConfigSettings.ConnectionInfo.Connections[connectionName];
            else if (!string.IsNullOrEmpty(esConfigSettings.ConnectionInfo.Default))
                element = esConfigSettings.ConnectionInfo.Connections[esConfigSettings.ConnectionInfo.Default];
            if (element == null)
                throw new InvalidOperationException("No connection is registered under the name '" + connectionName + "'.");
            IDataProviderFactory factory = Factory ?? new EntitySpaces.Loader.esDataProviderFactory();
            DbConnection conn = factory.CreateConnection(element);
            conn.Open();
            return conn;
        }
    }
}

namespace EntitySpaces.Loader
{
    using EntitySpaces.Interfaces;

    /// <summary>
    /// Opens SQL Server for a connection string of key=value pairs that names a server
    /// (Server, Initial Catalog, Integrated Security or Trusted_Connection); any other element is
    /// an embedded database opened through the VistaDB replacement.
    /// </summary>
    public class esDataProviderFactory : IDataProviderFactory
    {
        public DbConnection CreateConnection(esConnectionElement element)
        {
            if (IsSqlServer(element.ConnectionString))
                return new SqlConnection(element.ConnectionString);
            return new VistaDB.Provider.VistaDBConnection(element.ConnectionString);
        }

        internal static bool IsSqlServer(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return false;
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0)
                    continue;
                string key = part.Substring(0, eq).Trim().ToLowerInvariant();
                if (key == "server" || key == "initial catalog" || key == "integrated security" || key == "trusted_connection")
                    return true;
            }
            return false;
        }
    }
}

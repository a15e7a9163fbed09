// Columns that the data classes name by the program's hidden strings. The schema script cannot
// spell those names, so they are added to a library database here when it lacks them.
using System.Data.Common;
using System.Data.SqlClient;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    internal static class NamedColumns
    {
        private static readonly int[] connectorColumnIds = { 184408, 184438, 184462 };

        internal static void AddTo(bool isSQL, esConnectionElement conn)
        {
            using (DbConnection db = isSQL ? (DbConnection)new SqlConnection(conn.ConnectionString) : new VistaDB.Provider.VistaDBConnection(conn.ConnectionString))
            {
                db.Open();
                foreach (int id in connectorColumnIds)
                    AddIfMissing(db, ConnectorsMetadata.Meta.Destination, ResourceLookup.StringTable.GetString(id));
            }
        }

        private static void AddIfMissing(DbConnection db, string table, string column)
        {
            using (DbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT [" + column + "] FROM [" + table + "] WHERE 1 = 0";
                try
                {
                    cmd.ExecuteNonQuery();
                    return;
                }
                catch (DbException)
                {
                }
                cmd.CommandText = "ALTER TABLE [" + table + "] ADD [" + column + "] TEXT NULL";
                cmd.ExecuteNonQuery();
            }
        }
    }
}

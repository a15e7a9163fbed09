using System;
using EntitySpaces.Interfaces;

namespace AldaVio
{
    /// <summary>
    /// The workspace's library data: the data access object, the library (equipment) connection
    /// and the community connection.
    /// </summary>
    public partial class Workspace
    {
        /// <summary>Setting that asks for the SQL Server library instead of the embedded one (ucDatabase).</summary>
        internal const string UseServerDatabaseKey = "UseServerDatabase";

        private DataAccess dataAccess;
        private esConnectionElement globalEquipmentConnection;
        private esConnectionElement globalCommunityConnection;

        public DataAccess DataAccess
        {
            get { return dataAccess; }
        }

        /// <summary>The library database: the embedded file unless the database setting asks for the server.</summary>
        public esConnectionElement GlobalEquipmentConnection
        {
            get { return globalEquipmentConnection; }
        }

        /// <summary>The shared community library (a second local database stands in for the server).</summary>
        public esConnectionElement GlobalCommunityConnection
        {
            get { return globalCommunityConnection; }
        }

        /// <summary>The folder that holds the database script folders.</summary>
        public string GetApplicationDataDirectory()
        {
            return Paths.GetCommonAldaVioFolderPath();
        }

        /// <summary>
        /// Builds the connections, brings both databases up to the shipped schema, points the
        /// shared collections at the library and loads the catalogues.
        /// </summary>
        internal void OpenLibraryData()
        {
            dataAccess = new DataAccess(this);
            bool isSQL;
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, UseServerDatabaseKey, bool.FalseString), out isSQL);
            globalEquipmentConnection = dataAccess.GetGlobalConnection(isSQL);
            globalCommunityConnection = dataAccess.GetCommunityConnection();
            esConfigSettings.ConnectionInfo.Default = globalEquipmentConnection.Name;
            dataAccess.RunDatabaseScripts(isSQL, globalEquipmentConnection);
            dataAccess.RunDatabaseScripts(false, globalCommunityConnection);
            AldaVio.GlobalDataAccess.NamedColumns.AddTo(isSQL, globalEquipmentConnection);
            AldaVio.GlobalDataAccess.NamedColumns.AddTo(false, globalCommunityConnection);
            dataAccess.SetGlobalCollectionConnections(globalEquipmentConnection);
            dataAccess.GlobalDataLoadAll();
        }

        /// <summary>Writes what changed; every statement opens and closes its own connection.</summary>
        internal void CloseLibraryData()
        {
            if (dataAccess != null && dataAccess.GlobalEquipmentCollection != null)
                dataAccess.SaveGlobalDataIfChanged();
        }
    }
}

/*
 * Builds EntitySpaces connection elements for either a SQL Server database or a file-based VistaDB
 * database, runs script files against that database, and holds ten global entity collections bound
 * to the chosen connection. A caller gets a connection from GetGlobalConnection or
 * GetCommunityConnection, each of which also registers it in the EntitySpaces connection list, and
 * then passes it to SetGlobalCollectionConnections to create fresh collections that carry the
 * connection's name. GlobalDataLoadAll fills the collections and SaveGlobalDataIfChanged writes
 * back the dirty ones. Both read the collection fields directly, so they throw
 * NullReferenceException until SetGlobalCollectionConnections has run. Setting keys, provider
 * names and connection string templates all come from the resource string table.
 */
namespace AldaVio
{
	using OpenVDF;
	using VectorDraw.Professional.vdObjects;
	using VectorDraw.Serialize;
	using ICSharpCode.SharpZipLib.Zip;
	using VectorDraw.Professional.vdCollections;
	using VectorDraw.Professional.ConstantValues;
	using DevExpress.XtraEditors;
	using ExceptionLogger;
	using System;
	using EntitySpaces.Interfaces;
	using VistaDB;
	using System.IO;
	using System.Data;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	
	public class DataAccess
    {
        /// <summary>
        /// Supplies the application data directory under which RunDatabaseScripts looks for script
        /// files.
        /// </summary>
        private Workspace _work;

		public DataAccess(Workspace work)
		{
			_work = work;
		}

		/// <summary>
		/// The ten collection properties below only get and set their fields. Each field stays null
		/// until SetGlobalCollectionConnections or a caller assigns it.
		/// </summary>
		private AldaVio.GlobalDataAccess.ManufacturersCollection _globalManufacturers;
		
		public AldaVio.GlobalDataAccess.ManufacturersCollection GlobalManufacturersCollection
		{
			get { return _globalManufacturers; }
			set { _globalManufacturers = value; }
		}
		
		private AldaVio.GlobalDataAccess.EquipmentCollection _globalEquipment;
		
		public AldaVio.GlobalDataAccess.EquipmentCollection GlobalEquipmentCollection
		{
			get { return _globalEquipment; }
			set { _globalEquipment = value; }
		}
		
		private AldaVio.GlobalDataAccess.SignalTypesCollection _globalSignalTypes;
		
		public AldaVio.GlobalDataAccess.SignalTypesCollection GlobalSignalTypesCollection
		{
			get { return _globalSignalTypes; }
			set { _globalSignalTypes = value; }
		}
		
		private AldaVio.GlobalDataAccess.ConnectorsCollection _globalConnectors;
		
		public AldaVio.GlobalDataAccess.ConnectorsCollection GlobalConnectorsCollection
		{
			get { return _globalConnectors; }
			set { _globalConnectors = value; }
		}
		
		private AldaVio.GlobalDataAccess.ColorCodesCollection _globalColorCodes;
		
		public AldaVio.GlobalDataAccess.ColorCodesCollection GlobalColorCodesCollection
		{
			get { return _globalColorCodes; }
			set { _globalColorCodes = value; }
		}
		
		private AldaVio.GlobalDataAccess.CableTypesCollection _globalCableTypes;
		
		public AldaVio.GlobalDataAccess.CableTypesCollection GlobalCableTypesCollection
		{
			get { return _globalCableTypes; }
			set { _globalCableTypes = value; }
		}
		
		private AldaVio.GlobalDataAccess.PinOutProfilesCollection _globalPinOutProfiles;
		
		public AldaVio.GlobalDataAccess.PinOutProfilesCollection GlobalPinOutProfilesCollection
		{
			get { return _globalPinOutProfiles; }
			set { _globalPinOutProfiles = value; }
		}
		
		private AldaVio.GlobalDataAccess.PinsCollection _globalPins;
		
		public AldaVio.GlobalDataAccess.PinsCollection GlobalPinsCollection
		{
			get { return _globalPins; }
			set { _globalPins = value; }
		}
		
		private AldaVio.GlobalDataAccess.PreferencesCollection _globalPreferences;
		
		public AldaVio.GlobalDataAccess.PreferencesCollection GlobalPreferencesCollection
		{
			get { return _globalPreferences; }
			set { _globalPreferences = value; }
		}
		
		private AldaVio.GlobalDataAccess.KitsCollection _globalKits;
		
		public AldaVio.GlobalDataAccess.KitsCollection GlobalKitsCollection
		{
			get { return _globalKits; }
			set { _globalKits = value; }
		}
		
		/// <summary>
		/// Returns a connection element for SQL Server when isSQL is true, or for a VistaDB file
		/// otherwise, and registers it before returning. The four settings are read for both
		/// branches, and a missing setting falls back to the given default.
		/// </summary>
		public EntitySpaces.Interfaces.esConnectionElement GetGlobalConnection(bool isSQL)
		{
			
			EntitySpaces.Interfaces.esConnectionElement conn = new EntitySpaces.Interfaces.esConnectionElement();
			string host = (string)SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170112), ResourceLookup.StringTable.GetString(170156));
			string user = (string)SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170178), string.Empty); 
			string password = (string)SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170230), string.Empty);
			// The default is bool.TrueString, so when no trust setting exists the SQL connection
			// uses integrated trust.
			string trusted = (string)SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170282), bool.TrueString); 
			bool trust ;
			// TryParse ignores case, so "TRUE" gives true, but it leaves trust false for any
			// unparsable text. For example, "yes" gives false, and the user and password are then
			// placed in the connection string.
			bool.TryParse(trusted, out trust);
			if (
				!isSQL)
			{
				conn.Name = ResourceLookup.StringTable.GetString(170462);
				// The VistaDB database is a file under the support path, and its full path is
				// formatted into the connection string template.
				string connStringPath = Path.Combine(Paths.GetSupportPath(ResourceLookup.StringTable.GetString(170476)), ResourceLookup.StringTable.GetString(170506));
				conn.ConnectionString = string.Format(ResourceLookup.StringTable.GetString(170564), connStringPath);
				conn.Provider = ResourceLookup.StringTable.GetString(170598);
				conn.ProviderClass = ResourceLookup.StringTable.GetString(170658);
				conn.SqlAccessType = EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL;
				conn.ProviderMetadataKey = ResourceLookup.StringTable.GetString(170686);
			}
			else
			{
				conn.Name = ResourceLookup.StringTable.GetString(170326);
				// Only the SQL branch builds its connection string from host, user, password and
				// trust, through GetConnectionString.
				conn.ConnectionString = DataAccess.GetConnectionString(host, user, password, trust);
				conn.Provider = ResourceLookup.StringTable.GetString(170336);
				conn.ProviderClass = ResourceLookup.StringTable.GetString(170400);
				conn.SqlAccessType = EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL;
				conn.ProviderMetadataKey = ResourceLookup.StringTable.GetString(170428);
				conn.DatabaseVersion = ResourceLookup.StringTable.GetString(170450);
			}
			
			// Every call adds a new element to the global EntitySpaces connection list, so calling
			// this twice registers two elements.
			EntitySpaces.Interfaces.esConfigSettings.ConnectionInfo.Connections.Add(conn);
			
			return conn;
		}
		
		/// <summary>
		/// Runs every matching script file in a subdirectory of the application data directory. For
		/// SQL Server, each script that succeeds is renamed. For VistaDB, scripts are executed but
		/// never renamed.
		/// </summary>
		internal void RunDatabaseScripts(bool isSQL, EntitySpaces.Interfaces.esConnectionElement conn)
		{
            string[] sqlScriptFiles;
			string scriptFile;
			string scriptText;
			TextReader tr;
			
            if(isSQL)
			{
				string sourceDir = Path.Combine(_work.GetApplicationDataDirectory(), ResourceLookup.StringTable.GetString(170704));
				// Scripts run in the order GetFiles returns them, and the framework does not
				// guarantee that this order is sorted.
				sqlScriptFiles = Directory.GetFiles(sourceDir, ResourceLookup.StringTable.GetString(170722));
				for(int i = 0; i < sqlScriptFiles.Length; i++)
				{
					scriptFile = sqlScriptFiles[i];
					// Each script gets its own SqlConnection, which ExecuteScript opens and
					// closes.
					SqlConnection sc = new SqlConnection();
					sc.ConnectionString = conn.ConnectionString;
					tr = new StreamReader(scriptFile);
					scriptText = null;
					try
					{
						scriptText = tr.ReadToEnd();
						tr.Close();
					}
					catch(Exception)
					{
						tr.Close();
						// A read failure ends the whole run, so no later files are attempted,
						// including those that would otherwise have succeeded.
						return;
					}
					if(!ExecuteScript(scriptText, sc))
					{
						// A script that fails keeps its original name, and the loop moves on to
						// the next file.
						continue;
					}
					// The extension is dropped and the looked-up suffix is appended. For example,
					// "a.sql" becomes "a" plus the suffix, in the same directory.
					string doneName = string.Concat(Path.GetFileNameWithoutExtension(scriptFile), ResourceLookup.StringTable.GetString(170736));
					string directory = Path.GetDirectoryName(scriptFile);
					try
					{
						// A failed rename is shown. The script then keeps its old name on disk.
						File.Move(scriptFile, Path.Combine(directory, doneName));
					}
					catch(Exception ex)
					{
						XtraMessageBox.Show(ex.Message);
					}
				}
			}
			else
			{
				// Uses a different subdirectory and search pattern from the SQL branch. An
				// exception from ExecuteNonQuery propagates after the finally blocks dispose the
				// command and connection, which stops the remaining scripts.
				sqlScriptFiles = Directory.GetFiles(Path.Combine(_work.GetApplicationDataDirectory(), ResourceLookup.StringTable.GetString(170758)), ResourceLookup.StringTable.GetString(170776));
				for(int i = 0; i < sqlScriptFiles.Length; i++)
				{
					scriptFile = sqlScriptFiles[i];
					tr = new StreamReader(scriptFile);
					scriptText = null;
					try
					{
						scriptText = tr.ReadToEnd();
						tr.Close();
					}
					catch(Exception)
					{
						tr.Close();
						return;
					}
					
					// Each script opens a new VistaDB connection with the same connection string.
					VistaDB.Provider.VistaDBConnection vistaConn = new VistaDB.Provider.VistaDBConnection();
					try
					{
						VistaDB.Provider.VistaDBCommand vistaCmd = new VistaDB.Provider.VistaDBCommand();
						try
						{
							vistaConn.ConnectionString = conn.ConnectionString;
							vistaConn.Open();
							vistaCmd.Connection = vistaConn;
							vistaCmd.CommandText = scriptText;
							vistaCmd.ExecuteNonQuery();
						}	
						finally
						{
							if (vistaCmd != null)
								vistaCmd.Dispose();
						}
					}
					finally
					{
						if (vistaConn != null)
							vistaConn.Dispose();
					}
				}
			}
		}
		
		/// <summary>
		/// Looks up a template value and passes it to BuildProviderConnectionString as the middle
		/// fragment.
		/// </summary>
		private static string GetConnectionString(string server, string user, string password, bool useIntegratedTrust)
		{
			string template = ResourceLookup.StringTable.GetString(170794);
			return BuildProviderConnectionString(server, user, password, useIntegratedTrust, template);
		}
		
		private static string BuildProviderConnectionString(string server, string user, string password, bool useIntegratedTrust, string template)
		{
			// The string is three formatted fragments joined together: one with the server, one
			// with the template, and then either the trust fragment or the credentials fragment.
			// Both of the last two format strings receive user and password. string.Format ignores
			// arguments a format does not reference, so the trust fragment can leave them out.
			var connectionString = string.Concat(string.Format(ResourceLookup.StringTable.GetString(170842), server),
			                                     string.Format(ResourceLookup.StringTable.GetString(170878), template),
			                                     string.Format(useIntegratedTrust ? ResourceLookup.StringTable.GetString(170960) : ResourceLookup.StringTable.GetString(170922), user, password));
			return connectionString;
		}
		
		/// <summary>
		/// Runs one script on the given connection and returns true on success. A SqlException is
		/// shown to the user and gives false. Any other exception propagates after the command is
		/// disposed and the connection is closed.
		/// </summary>
		private bool ExecuteScript(string scriptText, SqlConnection sc)
		{
			SqlCommand sqlCommand;
			bool success;
			// SqlConnection.Open throws on a connection that is already open, so an open
			// connection is closed first.
			if (sc.State == ConnectionState.Open)
			{
				sc.Close();
			}
			sc.Open();
			sqlCommand = new SqlCommand(scriptText, sc);
			try
			{
				sqlCommand.ExecuteNonQuery();
				success = true;
			}
			catch (SqlException sqlEx)
			{
				XtraMessageBox.Show(sqlEx.Message);
				success = false;
			}
			finally
			{
				sqlCommand.Dispose();
				sc.Close();
			}
			return success;
		}
		
		/// <summary>
		/// Builds a connection entirely from string table values, with no user settings, and
		/// registers it in the global connection list as GetGlobalConnection does.
		/// </summary>
		public EntitySpaces.Interfaces.esConnectionElement GetCommunityConnection()
		{
			EntitySpaces.Interfaces.esConnectionElement conn;
			conn = new EntitySpaces.Interfaces.esConnectionElement();
			conn.Name = ResourceLookup.StringTable.GetString(171014);
			conn.ConnectionString = ResourceLookup.StringTable.GetString(171042);
			conn.Provider = ResourceLookup.StringTable.GetString(171342);
			conn.ProviderClass = ResourceLookup.StringTable.GetString(171406);
			conn.SqlAccessType = EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL;
			conn.ProviderMetadataKey = ResourceLookup.StringTable.GetString(171434);
			conn.DatabaseVersion = ResourceLookup.StringTable.GetString(171456);
			EntitySpaces.Interfaces.esConfigSettings.ConnectionInfo.Connections.Add(conn);
			return conn;
		}
		
        /// <summary>
        /// Replaces all ten collections with new empty ones, which discards any loaded rows and
        /// unsaved changes. Only conn.Name is copied to each collection, so conn must be the
        /// element that was registered under that name.
        /// </summary>
        public void SetGlobalCollectionConnections(EntitySpaces.Interfaces.esConnectionElement conn)
		{
			GlobalManufacturersCollection = new AldaVio.GlobalDataAccess.ManufacturersCollection();
			GlobalManufacturersCollection.es.Connection.Name = conn.Name;
			GlobalEquipmentCollection = new AldaVio.GlobalDataAccess.EquipmentCollection();
			GlobalEquipmentCollection.es.Connection.Name = conn.Name;
			GlobalSignalTypesCollection = new AldaVio.GlobalDataAccess.SignalTypesCollection();
			GlobalSignalTypesCollection.es.Connection.Name = conn.Name;
			GlobalConnectorsCollection = new AldaVio.GlobalDataAccess.ConnectorsCollection();
			GlobalConnectorsCollection.es.Connection.Name = conn.Name;
			GlobalColorCodesCollection = new AldaVio.GlobalDataAccess.ColorCodesCollection();
			GlobalColorCodesCollection.es.Connection.Name = conn.Name;
			GlobalCableTypesCollection = new AldaVio.GlobalDataAccess.CableTypesCollection();
			GlobalCableTypesCollection.es.Connection.Name = conn.Name;
			GlobalPinOutProfilesCollection = new AldaVio.GlobalDataAccess.PinOutProfilesCollection();
			GlobalPinOutProfilesCollection.es.Connection.Name = conn.Name;
			GlobalPinsCollection = new AldaVio.GlobalDataAccess.PinsCollection();
			GlobalPinsCollection.es.Connection.Name = conn.Name;
			GlobalPreferencesCollection = new AldaVio.GlobalDataAccess.PreferencesCollection();
			GlobalPreferencesCollection.es.Connection.Name = conn.Name;
			GlobalKitsCollection = new AldaVio.GlobalDataAccess.KitsCollection();
			GlobalKitsCollection.es.Connection.Name = conn.Name;
		}
		
		/// <summary>
		/// Saves each collection whose IsDirty is true, one after another. An exception from one
		/// Save stops the saves that follow it, and collections already saved stay saved.
		/// </summary>
		public void SaveGlobalDataIfChanged()
		{
			if(_globalEquipment.IsDirty)
				_globalEquipment.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalCableTypesCollection.IsDirty)
				GlobalCableTypesCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalColorCodesCollection.IsDirty)
				GlobalColorCodesCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalConnectorsCollection.IsDirty)
				GlobalConnectorsCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalKitsCollection.IsDirty)
				GlobalKitsCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalManufacturersCollection.IsDirty)
				GlobalManufacturersCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalPinOutProfilesCollection.IsDirty)
				GlobalPinOutProfilesCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalPinsCollection.IsDirty)
				GlobalPinsCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalPreferencesCollection.IsDirty)
				GlobalPreferencesCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
			if(GlobalSignalTypesCollection.IsDirty)
				GlobalSignalTypesCollection.Save(EntitySpaces.Interfaces.esSqlAccessType.DynamicSQL);
		}
		
		/// <summary>
		/// Resets and loads nine of the collections in turn. A SqlException or VistaDBException is
		/// shown in a message box, and the collections after the failing one are left unloaded
		/// while the earlier ones stay loaded.
		/// </summary>
		public void GlobalDataLoadAll()
		{
			try 
			{
				_globalCableTypes.QueryReset();
				GlobalCableTypesCollection.LoadAll();
				GlobalColorCodesCollection.QueryReset();
				GlobalColorCodesCollection.LoadAll();
				GlobalConnectorsCollection.QueryReset();
				GlobalConnectorsCollection.LoadAll();
				GlobalKitsCollection.QueryReset();
				GlobalKitsCollection.LoadAll();
				GlobalManufacturersCollection.QueryReset();
				GlobalManufacturersCollection.LoadAll();
				GlobalPinOutProfilesCollection.QueryReset();
				GlobalPinOutProfilesCollection.LoadAll();
				GlobalPinsCollection.QueryReset();
				GlobalPinsCollection.LoadAll();
				GlobalPreferencesCollection.QueryReset();
				GlobalPreferencesCollection.LoadAll();
				GlobalSignalTypesCollection.QueryReset();
				GlobalSignalTypesCollection.LoadAll();
				
			} 
			catch(SqlException ex) 
			{
				MessageBox.Show(ex.Message);
			}
			catch(VistaDB.Diagnostic.VistaDBException ex) 
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		public void EmitNeedsRefresh()
		{
		}
		
	}
}

/*
 * Keeps an activation profile in a one-row table of a local VistaDB database under the common data
 * folder, and handles the activation form's save, options and path events. ReadProfile opens that
 * database, first building it with CreateDatabaseSchema when the file is absent. It then fills a
 * SessionRecord from the non-null columns, or seeds a new record and stores it through
 * WriteProfile when the table is empty. WriteProfile copies the form's fields into the record and
 * then writes the record into the first row. OnSaveClick validates the input, sends a request and
 * calls ValidateAndSave, and it persists the profile and closes the form only when that succeeds.
 */
using System;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraEditors;
using Records;
using VistaDB;
using VistaDB.DDA;
using VistaDB.Diagnostic;

namespace App.Activation
{
	internal partial class ActivationForm : XtraForm
	{
		/// <summary>
		/// Both OpenVistaDatabase calls here use this one open mode, so reading and writing open
		/// the file the same way.
		/// </summary>
		private const VistaDBDatabaseOpenMode ProfileOpenMode = (VistaDBDatabaseOpenMode)2;
		/// <summary>
		/// Column types are raw enum values cast from integers; CreateDatabaseSchema builds its
		/// columns from these five constants plus widths.
		/// </summary>
		private const VistaDBType IntegerColumnType = (VistaDBType)11;
		private const VistaDBType CharColumnType = (VistaDBType)4;
		private const VistaDBType DateColumnType = (VistaDBType)19;
		private const VistaDBType FlagColumnType = (VistaDBType)10;
		private const VistaDBType OtherColumnType = (VistaDBType)17;

		/// <summary>
		/// The first row is overwritten when one exists, so repeated saves update that row instead
		/// of adding new ones.
		/// </summary>
		private void WriteProfile(SessionRecord e)
		{
			// When IsProcessRunning reports true, a message is shown and every process whose name
			// is the product name plus a fixed suffix is killed before the database is opened.
			if (IsProcessRunning())
			{
				XtraMessageBox.Show((string)LoadObject(ResourceLookup.StringTable.GetString(99098)));
				Process[] processes = (Process[])FindProcessesByName(string.Concat((string)GetProductName(), ResourceLookup.StringTable.GetString(99438)));
				for (int i = 0; i < processes.Length; i++)
				{
					processes[i].Kill();
				}
			}

			// The form's checkbox and trimmed text boxes go into e before the row is filled, so
			// any of these values that the Read calls below return reach the database.
			WriteSessionFlag(e, IsCheckBoxChecked(keepInfoCheck));
			WriteSessionToken(e, ((string)GetControlText(emailBox)).Trim());
			WriteSessionKey(e, TrimText(GetControlText(companyBox)));
			WriteSessionSecret(e, TrimText(GetControlText(codeMaskBox)));
			WriteSessionTag(e, TrimText(CodeBox.Text));

			string path = (string)ConcatText(GetCommonDataFolder(), ResourceLookup.StringTable.GetString(99450));
			IVistaDBDatabase db = (IVistaDBDatabase)OpenVistaDatabase(database, path, ProfileOpenMode, ResourceLookup.StringTable.GetString(99474));
			IVistaDBTable table = (IVistaDBTable)OpenVistaTable(db, ResourceLookup.StringTable.GetString(99578), true, false);

			// With rows present, the cursor moves to the first one; with none, a row is inserted
			// so the Put calls below have a target.
			if (GetTableRowCount(table) != 0L)
			{
				MoveTableFirst(table);
			}
			else
			{
				InsertTableRow(table);
			}

			table.PutString(ResourceLookup.StringTable.GetString(99604), (string)ReadSessionData(e));
			PutTableString(table, ResourceLookup.StringTable.GetString(99614), ReadSessionPath(e));
			PutTableString(table, ResourceLookup.StringTable.GetString(99636), ReadSessionBody(e));
			table.PutString(ResourceLookup.StringTable.GetString(99662), (string)ReadSessionKey(e));
			PutTableString(table, ResourceLookup.StringTable.GetString(99684), ReadSessionName(e));
			PutTableString(table, ResourceLookup.StringTable.GetString(99714), ReadSessionToken(e));
			PutTableString(table, ResourceLookup.StringTable.GetString(99736), ReadSessionHost(e));
			PutTableString(table, ResourceLookup.StringTable.GetString(99766), ReadSessionStamp(e));
			PutTableInt(table, ResourceLookup.StringTable.GetString(99784), ReadSessionSize(e));
			PutTableValue(table, ResourceLookup.StringTable.GetString(99804), ReadSessionValue(e));
			table.PutDateTime(ResourceLookup.StringTable.GetString(99826), e.GetModified());
			PutTableInt(table, ResourceLookup.StringTable.GetString(99846), ReadSessionIndex(e));
			// Posting commits the values set above to the current row, and the database handle is
			// closed only after that.
			PostTable(table);
			CloseDatabase(db);
		}

		/// <summary>
		/// Returns the stored profile as a SessionRecord. When IsProcessRunning reports true, a
		/// message is shown and the current process is killed. A missing file triggers schema
		/// creation before the open.
		/// </summary>
		private SessionRecord ReadProfile()
		{
			if (IsProcessRunning())
			{
				XtraMessageBox.Show((string)LoadObject(ResourceLookup.StringTable.GetString(99890)));
				((Process)GetCurrentProcess()).Kill();
			}

			string settingsPath = (string)ConcatText(GetCommonDataFolder(), ResourceLookup.StringTable.GetString(100236));
			if (!File.Exists(settingsPath))
			{
				CreateDatabaseSchema();
			}

			IVistaDBDatabase db = (IVistaDBDatabase)OpenVistaDatabase(database, settingsPath, ProfileOpenMode, ResourceLookup.StringTable.GetString(100260));
			// Fields whose columns turn out null keep the values this constructor gives them.
			SessionRecord e = new SessionRecord(2, 0);
			IVistaDBTable table = (IVistaDBTable)OpenVistaTable(db, ResourceLookup.StringTable.GetString(100364), true, false);

			// An empty table gets a seeded record: the current local time for the created, date
			// and modified fields, an empty label, the machine name, and NormalizeKey's result.
			// The database is closed before WriteProfile reopens it, and WriteProfile also copies
			// the form fields into e, so the returned record holds them too.
			if (GetTableRowCount(table) == 0L)
			{
				e.SetCreated(GetLocalNow());
				WriteSessionLabel(e, "");
				WriteSessionDate(e, GetLocalNow());
				e.SetModified(GetLocalNow());
				WriteSessionMachine(e, GetMachineName());
				WriteSessionPath(e, NormalizeKey());
				CloseDatabase(db);
				WriteProfile(e);
				return e;
			}

			MoveTableFirst(table);

			// Each block reads a column only after its null test, and the casts assume the stored
			// type, so a value of another type throws InvalidCastException.
			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100390))))
			{
				WriteSessionLabel(e, GetValueObject(GetTableValue(table, ResourceLookup.StringTable.GetString(100400))).ToString());
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100410))))
			{
				WriteSessionDate(e, (DateTime)GetValueObject(GetTableValue(table, ResourceLookup.StringTable.GetString(100432))));
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100454))))
			{
				WriteSessionTime(e, (DateTime)GetValueObject(GetTableValue(table, ResourceLookup.StringTable.GetString(100474))));
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100494))))
			{
				WriteSessionIndex(e, (int)GetValueObject(GetTableValue(table, ResourceLookup.StringTable.GetString(100538))));
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100582))))
			{
				WriteSessionCount(e, (int)((IVistaDBValue)GetTableValue(table, ResourceLookup.StringTable.GetString(100602))).Value);
			}

			if (!((IVistaDBValue)GetTableValue(table, ResourceLookup.StringTable.GetString(100622))).IsNull)
			{
				WriteSessionFlag(e, (bool)GetValueObject(GetTableValue(table, ResourceLookup.StringTable.GetString(100642))));
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100662))))
			{
				WriteSessionPath(e, GetTableValue(table, ResourceLookup.StringTable.GetString(100684)).ToString());
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100706))))
			{
				WriteSessionMachine(e, ((object)table.Get(ResourceLookup.StringTable.GetString(100732))).ToString());
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100758))))
			{
				WriteSessionToken(e, GetTableValue(table, ResourceLookup.StringTable.GetString(100780)).ToString());
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100802))))
			{
				WriteSessionKey(e, GetTableValue(table, ResourceLookup.StringTable.GetString(100832)).ToString());
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100862))))
			{
				WriteSessionSecret(e, GetTableValue(table, ResourceLookup.StringTable.GetString(100884)).ToString());
			}

			if (!((IVistaDBValue)GetTableValue(table, ResourceLookup.StringTable.GetString(100906))).IsNull)
			{
				WriteSessionTag(e, GetTableValue(table, ResourceLookup.StringTable.GetString(100936)).ToString());
			}

			if (!IsValueNull(GetTableValue(table, ResourceLookup.StringTable.GetString(100966))))
			{
				WriteSessionName(e, ((object)table.Get(ResourceLookup.StringTable.GetString(100984))).ToString());
			}

			// The record holds its own values by now, so the database can be closed before it is
			// returned.
			CloseDatabase(db);
			return e;
		}

		/// <summary>
		/// Creates the database file with a single table of typed columns, an identity and an
		/// index. Failures are shown in a message box and swallowed, so ReadProfile goes on to open
		/// the path even if creation failed.
		/// </summary>
		private void CreateDatabaseSchema()
		{
			try
			{
				try
				{
					// The code page is passed only to columns added through AddCodePageColumn;
					// columns added with AddSizedColumn get none.
					int codePage = 1250;
					string filename = (string)ConcatText(GetCommonDataFolder(), ResourceLookup.StringTable.GetString(101002));
					IVistaDBDatabase vistaDBDatabase = (IVistaDBDatabase)CreateVistaDatabase(database, filename, true, ResourceLookup.StringTable.GetString(101026), 1, GetCultureId(GetCurrentCulture()), false);

					try
					{
						IVistaDBTableSchema vistaDBTableSchema = (IVistaDBTableSchema)CreateTableSchema(vistaDBDatabase, ResourceLookup.StringTable.GetString(101130));
						// Columns are created in call order, and the character columns use a width
						// of 50 or 255.
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101156), IntegerColumnType);
						AddCodePageColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101164), CharColumnType, 50, codePage);
						AddCodePageColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101174), CharColumnType, 50, codePage);
						AddCodePageColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101192), CharColumnType, 255, codePage);
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101218), DateColumnType);
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101238), DateColumnType);
						AddCodePageColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101260), CharColumnType, 50, codePage);
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101282), IntegerColumnType);
						vistaDBTableSchema.AddColumn(ResourceLookup.StringTable.GetString(101312), IntegerColumnType);
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101330), OtherColumnType);
						AddSizedColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101350), CharColumnType, 255);
						AddSizedColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101380), CharColumnType, 255);
						AddSizedColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101410), CharColumnType, 255);
						AddSizedColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101432), CharColumnType, 255);
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101454), FlagColumnType);
						AddSchemaColumn(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101474), FlagColumnType);
						// The identity and the index must be on the schema before
						// CreateVistaTable, because the table is created from the schema as it
						// stands then.
						DefineIdentity(vistaDBTableSchema, ResourceLookup.StringTable.GetString(101518), ResourceLookup.StringTable.GetString(101526), ResourceLookup.StringTable.GetString(101532));
						vistaDBTableSchema.DefineIndex(ResourceLookup.StringTable.GetString(101538), ResourceLookup.StringTable.GetString(101554), true, true);
						CreateVistaTable(vistaDBDatabase, vistaDBTableSchema, true, false);
					}
					finally
					{
						// The database object is disposed whether table creation succeeds or
						// throws.
						DisposeObject(vistaDBDatabase);
					}
				}
				catch (VistaDBException ex)
				{
					XtraMessageBox.Show((string)ConcatText(ResourceLookup.StringTable.GetString(101562), GetExceptionMessage(ex)));
				}
				catch (Exception ex2)
				{
					XtraMessageBox.Show((string)ConcatText(ResourceLookup.StringTable.GetString(101580), GetExceptionMessage(ex2)));
				}
			}
			finally
			{
				DoNothing();
			}
		}

		/// <summary>
		/// Checks run in order, and the first failure shows its message and returns; most of them
		/// also clear UserNameBox. The request and the save happen only after every check passes.
		/// </summary>
		private void OnSaveClick(object sender, EventArgs e)
		{
			if (IsEmptyText(GetControlText(SettingsPathCombo)))
			{
				UserNameBox.Text = "";
				XtraMessageBox.Show(this, (string)LoadObject(ResourceLookup.StringTable.GetString(101598)));
				return;
			}

			// The combo text must equal one loaded text exactly; any other selection stops here.
			if (IsTextDifferent(GetControlText(SettingsPathCombo), LoadObject(ResourceLookup.StringTable.GetString(101636))))
			{
				SetControlText(UserNameBox, "");
				XtraMessageBox.Show(this, (string)LoadObject(ResourceLookup.StringTable.GetString(101650)));
				return;
			}

			if (IsEmptyText(GetControlText(UserNameBox)))
			{
				UserNameBox.Text = "";
				XtraMessageBox.Show(this, (string)LoadObject(ResourceLookup.StringTable.GetString(101688)));
				return;
			}

			// The user name must contain a fixed substring and then pass IsValidPattern.
			if (!ContainsText(GetControlText(UserNameBox), ResourceLookup.StringTable.GetString(101726)))
			{
				SetControlText(UserNameBox, "");
				XtraMessageBox.Show(this, (string)LoadObject(ResourceLookup.StringTable.GetString(101732)));
				return;
			}

			if (!IsValidPattern(UserNameBox.Text))
			{
				SetControlText(UserNameBox, "");
				XtraMessageBox.Show(this, (string)LoadObject(ResourceLookup.StringTable.GetString(101794)));
				return;
			}

			// From here the box holds this resource text, and the name later stored in
			// CurrentSettings is read from the box, so it is whatever the box holds at that point.
			SetControlText(UserNameBox, ResourceLookup.StringTable.GetString(101770));

			// Positions 0 to 4 of this array fill the format string in order: the name, the
			// session path, the session index, a fixed text and the machine name.
			object[] values = new object[5];
			values[0] = NameEdit.Text;
			values[1] = ReadSessionPath(CurrentSettings);
			values[2] = (object)ReadSessionIndex(CurrentSettings);
			values[3] = ResourceLookup.StringTable.GetString(102056);
			values[4] = GetMachineName();
			string requestUrl = (string)FormatTextArray(ResourceLookup.StringTable.GetString(101832), values);

			string response = DownloadFromUrl(requestUrl);
			// A response is passed on only when it is non-empty and differs from one fixed text.
			if (!IsEmptyText(response) && IsTextDifferent(response, ResourceLookup.StringTable.GetString(102080)))
			{
				HandleServerResponse(response, 0);
			}

			// ValidateAndSave runs whether or not a response arrived; on failure the message goes
			// to the memo and the status.
			if (!ValidateAndSave())
			{
				SetControlText(UserNameBox, "");
				SetControlText(MessageMemo, ResourceLookup.StringTable.GetString(102180));
				ShowStatus(MessageMemo.Text);
				return;
			}

			// The success path marks the form activated and stores the name. WriteProfile then
			// reads the form fields again, the combo's selected index is saved as a string, and
			// the form closes.
			SetControlText(MessageMemo, DatabasePath);
			isActivated = true;
			WriteSessionName(CurrentSettings, TrimText(UserNameBox.Text));
			WriteProfile(CurrentSettings);
			SaveProjectSetting(AldaVio.SettingsPaths.Application, ResourceLookup.StringTable.GetString(102152), SettingsPathCombo.SelectedIndex.ToString());
			ShowStatus(DatabasePath);
			CloseForm(this);
		}

		/// <summary>
		/// The activation group is enabled exactly when keepInfoCheck is checked.
		/// </summary>
		private void OnOptionsChanged(object sender, EventArgs e)
		{
			SetControlEnabled(activationGroup, IsCheckBoxChecked(keepInfoCheck));
		}

		/// <summary>
		/// Downloads from a fixed URL and shows one of two status texts, depending on whether a
		/// marker text appears in the response.
		/// </summary>
		private void OnPathChanged(object sender, EventArgs e)
		{
			string url = ResourceLookup.StringTable.GetString(102286);
			string response = DownloadFromUrl(url);

			// FindTextIndex gives -1 when the marker is missing, so 1 + index < 1 holds only for
			// "not found". For example, -1 gives 0 and shows this status, while 0 gives 1 and 5
			// gives 6, and both show the other one.
			if (1 + FindTextIndex(response, ResourceLookup.StringTable.GetString(102332), 0) < 1)
			{
				ShowStatus(ResourceLookup.StringTable.GetString(102360));
				return;
			}

			ShowStatus(ResourceLookup.StringTable.GetString(102342));
		}
	}
}

using AldaVio;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Records;
using VistaDB;
using VistaDB.DDA;

namespace App.Activation
{
    internal partial class ActivationForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The activation window of the workspace: the licence check runs on it (CheckLicenseStatus)
        /// before it is shown, and its Load handler fills it from the profile.
        /// </summary>
        internal ActivationForm(Workspace workspace)
        {
            this.workspace = workspace;
            InitializeComponent();
            SetFormIcon(this, GetProgramIcon(workspace));
            // The licence key box takes only keys that pass the key rule.
            validationProvider.SetValidationRule(NameEdit, new NetReg.Mackenzie());
            // Started with the registration form's name on its command line, the form applies the
            // key handler once it has loaded.
            isRegistered = ((string[])GetCommandLineArgs(workspace)).Length != 0 && CheckWorkspaceItem(workspace, RegistrationFormName);
        }

        #region Handlers

        /// <summary>
        /// The key changed: online activation and the switch to code entry are offered only for a
        /// key that passes the key rule.
        /// </summary>
        private void OnSaveClicked2(object sender, EventArgs e)
        {
            bool valid = validationProvider.Validate(NameEdit);
            SetControlEnabled(CancelButton, valid);
            SetControlEnabled(ResetButton, valid);
        }

        /// <summary>
        /// Leaving the key box shows the key rule's verdict; the focus may still leave, so the
        /// window can be closed with a rejected key.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            validationProvider.Validate((Control)sender);
        }

        /// <summary>
        /// The OK button closes the window. Called while the check sets up the page of a blocked
        /// profile (before the window is shown), it leaves the window open.
        /// </summary>
        private void RefreshPageState(object sender, EventArgs e)
        {
            if (isInitialized && !Visible)
            {
                return;
            }
            CloseForm(this);
        }

        /// <summary>
        /// The window has no control box; this button closes it.
        /// </summary>
        private void OnBrowseClicked(object sender, EventArgs e)
        {
            CloseForm(this);
        }

        /// <summary>
        /// The glyph button beside the check-interval list opens the list.
        /// </summary>
        private void OnButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                SettingsPathCombo.ShowPopup();
            }
        }

        /// <summary>
        /// A choice made by the user (after the Load handler has filled the list) is kept under the
        /// key the Load handler reads it from.
        /// </summary>
        private void ApplyRetentionPeriod(object sender, EventArgs e)
        {
            if (isDirty && SettingsPathCombo.SelectedIndex != -1)
            {
                SaveProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(93266), SettingsPathCombo.SelectedIndex.ToString());
            }
        }

        /// <summary>
        /// The user's choice is kept under the key the Load handler reads it from.
        /// </summary>
        private void OnEnabledCheckedChanged(object sender, EventArgs e)
        {
            if (isDirty)
            {
                SettingsUtilities.SetProjectSetting((SettingsPaths)0, ResourceLookup.StringTable.GetString(93300), agreeCheckEdit.Checked.ToString());
            }
        }

        /// <summary>
        /// Started by ShowStatus: repaints the window once so the status shows while a request
        /// still blocks the window.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            refreshTimer.Stop();
            RefreshControl(this);
        }

        #endregion

        #region Helpers

        private void ShowStatus(string text)
        {
            statusLabelItem.Text = text;
            refreshTimer.Start();
        }

        internal static void CloseForm(object form) => ((Form)form).Close();

        /// <summary>
        /// Another process of the product's licence tool (named after the product) is running and
        /// may hold the profile.
        /// </summary>
        private static bool IsProcessRunning()
        {
            return ((Process[])FindProcessesByName(string.Concat((string)GetProductName(), ResourceLookup.StringTable.GetString(99438)))).Length != 0;
        }

        internal static object GetCurrentProcess() => Process.GetCurrentProcess();

        /// <summary>
        /// Zero when the profile belongs to this machine: its stored machine code is the one
        /// NormalizeKey computes here. A profile copied from another machine gives 1.
        /// </summary>
        private int ValidateEquipment(SessionRecord record)
        {
            return IsTextEqual(ReadSessionPath(record), NormalizeKey()) ? 0 : 1;
        }

        /// <summary>
        /// A typed activation code holds only letters, digits and the characters of the separator
        /// it must contain.
        /// </summary>
        private static bool IsValidPattern(string code)
        {
            string separator = ResourceLookup.StringTable.GetString(101726);
            foreach (char c in code)
            {
                if (!char.IsLetterOrDigit(c) && separator.IndexOf(c) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The DDA engine from VistaDBEngine.Connections.
        /// </summary>
        internal static object rd(object connections) => ((VistaDBEngineConnections)connections).OpenDDA();

        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;

        internal static object GetCurrentCulture() => CultureInfo.CurrentCulture;

        internal static int GetCultureId(object culture) => ((CultureInfo)culture).LCID;

        internal static object CreateVistaDatabase(object engine, object fileName, bool stayExclusive, object password, int pageSize, int cultureId, bool caseSensitive) => ((IVistaDBDDA)engine).CreateDatabase((string)fileName, stayExclusive, (string)password, pageSize, cultureId, caseSensitive);

        internal static object CreateTableSchema(object databaseObject, object tableName) => ((IVistaDBDatabase)databaseObject).NewTable((string)tableName);

        internal static void AddSchemaColumn(object schema, object column, VistaDBType type) => ((IVistaDBTableSchema)schema).AddColumn((string)column, type);

        internal static void AddSizedColumn(object schema, object column, VistaDBType type, int size) => ((IVistaDBTableSchema)schema).AddColumn((string)column, type, size);

        internal static void AddCodePageColumn(object schema, object column, VistaDBType type, int size, int codePage) => ((IVistaDBTableSchema)schema).AddColumn((string)column, type, size, codePage);

        internal static void DefineIdentity(object schema, object column, object seed, object step) => ((IVistaDBTableSchema)schema).DefineIdentity((string)column, (string)seed, (string)step);

        internal static void CreateVistaTable(object databaseObject, object schema, bool exclusive, bool readOnly) => ((IVistaDBDatabase)databaseObject).CreateTable((IVistaDBTableSchema)schema, exclusive, readOnly).Close();

        internal static void CloseDatabase(object databaseObject) => ((IVistaDBDatabase)databaseObject).Close();

        internal static void PostTable(object table) => ((IVistaDBTable)table).Post();

        internal static void PutTableValue(object table, object column, object value) => ((IVistaDBTable)table).PutFromObject((string)column, value);

        internal static object GetTableValue(object table, object column) => ((IVistaDBTable)table).Get((string)column);

        internal static bool IsValueNull(object value) => ((IVistaDBValue)value).IsNull;

        internal static object GetValueObject(object value) => ((IVistaDBValue)value).Value;

        /// <summary>
        /// The profile's creation time, the start of the trial: the one record field that the
        /// profile columns written by name leave out.
        /// </summary>
        internal static object ReadSessionValue(object record) => ((SessionRecord)record).GetCreated();

        internal static void WriteSessionDate(object record, DateTime value) => ((SessionRecord)record).SetCreated(value);

        internal static void WriteSessionMachine(object record, object value) => ((SessionRecord)record).SetLabel((string)value);

        internal static void WriteSessionCount(object record, int value) => ((SessionRecord)record).SetIndex(value);

        #endregion
    }
}

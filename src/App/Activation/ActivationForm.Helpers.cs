using AldaVio;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Resources;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Records;
using VistaDB.DDA;
using VistaDB;

namespace App.Activation
{
    internal partial class ActivationForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Services start before the database engine is fetched, so anything they set up is in
        /// place first. Runs once per process, before the first ActivationForm is used.
        /// </summary>
        static ActivationForm()
        {
            InitializeServices();
            // The static field holds the engine that OpenVistaDatabase later receives as its first
            // argument.
            database = (IVistaDBDDA)rd(VistaDBEngine.Connections);
            binaryFormatter = new BinaryFormatter();
        }

        #region Form methods

        private void HandleFormLoad(object sender, EventArgs e)
        {
            int serverTime;
            string url, response;
            string[] fields;
            int localTime, difference;
            TimeSpan elapsed;
            bool ok;

            // If this check fails, the window leaves every label at its designer text and makes no
            // network call.
            if (!global::ResourceLookup.StringTable.Ee(580))
                return;

            serverTime = 0;
            url = global::ResourceLookup.StringTable.GetString(106358);
            response = this.DownloadFromUrl(url);

            // Both a null and an empty reply stop here, so the steps below never run on a missing
            // body.
            ok = !IsEmptyText(response);
            if (!ok)
            {
                noteLabelItem.Text = global::ResourceLookup.StringTable.GetString(106414);
                return;
            }

            // The marker is checked before splitting, so a reply without it never reaches the
            // field lookup. The match is ordinal and case-sensitive.
            ok = ContainsText(response, global::ResourceLookup.StringTable.GetString(106478));
            if (!ok)
            {
                noteLabelItem.Text = global::ResourceLookup.StringTable.GetString(106484);
                return;
            }

            // Consecutive '|' characters yield empty fields, which int.TryParse then rejects.
            fields = (string[])SplitText(response, new char[] { '|' });
            // The reply must carry the server time as an integer in its second '|'-separated
            // field. For "x|1700000000|y", fields[1] is "1700000000".
            ok = int.TryParse(fields[1], out serverTime);
            if (!ok)
            {
                noteLabelItem.Text = global::ResourceLookup.StringTable.GetString(106548);
                return;
            }

            // The local value must be in the same units as the server value, or the gap below is
            // meaningless.
            localTime = GetNextCount();
            // The gap is kept non-negative whichever clock is ahead, because TimeSpan.ToString
            // would otherwise print a leading minus sign. For server 1000 and local 940 the gap is
            // 60.
            if (serverTime > localTime)
                difference = serverTime - localTime;
            else
                difference = localTime - serverTime;

            // Each label shows one value placed into slot {0} of its resource format string.
            noteLabelItem.Text = (string)FormatText(global::ResourceLookup.StringTable.GetString(106612), FromUnixTimestamp(serverTime).ToString());
            countItem.Text = (string)FormatText(global::ResourceLookup.StringTable.GetString(106648), FromUnixTimestamp(localTime).ToString());
            // The gap is read as whole seconds. 60 prints as "00:01:00", and 90061 prints as
            // "1.01:01:01" because a day count appears once the gap reaches 86400.
            elapsed = new TimeSpan(0, 0, difference);
            elapsedItem.Text = (string)FormatText(global::ResourceLookup.StringTable.GetString(106698), elapsed.ToString());
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Throws InvalidCastException for a target that is not IDisposable, and
        /// NullReferenceException for null.
        /// </summary>
        internal static void DisposeObject(object target) => ((IDisposable)target).Dispose();

        /// <summary>
        /// Always reports ready; callers never wait on it.
        /// </summary>
        internal static bool IsReady() => true;

        /// <summary>
        /// Always false, so loops that poll it run until their own end condition.
        /// </summary>
        internal static bool IsStopRequested() => false;

        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return global::TypeTokenResolver.TokenResolver.e53w34m968awCm9P85taUZe(token);
        }

        internal static Type ToRuntimeType(RuntimeTypeHandle handle)
        {
            // Returns null for a default handle instead of throwing.
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Must be paired with EndInitializing on the same object, or the control stays in its
        /// initializing state.
        /// </summary>
        internal static void BeginInitializing(object target) => ((ISupportInitialize)target).BeginInit();

        /// <summary>
        /// Pair with ResumeControlLayout, otherwise layout stays suspended for the control.
        /// </summary>
        internal static void PauseControlLayout(object target) => ((Control)target).SuspendLayout();

        internal static object GetResourceObject(object manager, object name) => ((ResourceManager)manager).GetObject((string)name);

        internal static void SetPictureImage(object target, object image) => ((PictureBox)target).Image = (Image)image;

        internal static void SetControlLocation(object target, Point location) => ((Control)target).Location = location;

        internal static void SetControlName(object target, object name) => ((Control)target).Name = (string)name;

        internal static void SetControlSize(object target, Size size) => ((Control)target).Size = size;

        internal static void SetPictureTabIndex(object target, int index) => ((PictureBox)target).TabIndex = index;

        internal static void SetPictureTabStop(object target, bool value) => ((PictureBox)target).TabStop = value;

        internal static void SetPictureSizeMode(object target, PictureBoxSizeMode mode) => ((PictureBox)target).SizeMode = mode;

        internal static void SetTextBorderStyle(object target, BorderStyle style) => ((TextBoxBase)target).BorderStyle = style;

        internal static void SetControlTabIndex(object target, int index) => ((Control)target).TabIndex = index;

        internal static object GetResourceString(object manager, object name) => ((ResourceManager)manager).GetString((string)name);

        internal static void SetControlText(object target, object text) => ((Control)target).Text = (string)text;

        internal static void SetPasswordChar(object target, char value) => ((TextBox)target).PasswordChar = value;

        internal static object GetControls(object target) => ((Control)target).Controls;

        internal static void AddControlToCollection(object collection, object control) => ((Control.ControlCollection)collection).Add((Control)control);

        internal static void SetControlDock(object target, DockStyle dock) => ((Control)target).Dock = dock;

        internal static void AttachClickHandler(object target, object handler) => ((Control)target).Click += (EventHandler)handler;

        internal static void AttachValidatingHandler(object target, object handler) => ((Control)target).Validating += (CancelEventHandler)handler;

        internal static void SetGroupBoxTabStop(object target, bool value) => ((GroupBox)target).TabStop = value;

        internal static void SetButtonVisualStyle(object target, bool value) => ((ButtonBase)target).UseVisualStyleBackColor = value;

        internal static void AttachCheckedChangedHandler(object target, object handler) => ((CheckBox)target).CheckedChanged += (EventHandler)handler;

        internal static void SetMaskedTextMask(object target, object mask) => ((MaskedTextBox)target).Mask = (string)mask;

        internal static void SetControlAutoSize(object target, bool value) => ((Control)target).AutoSize = value;

        internal static void AttachTimerTickHandler(object target, object handler) => ((System.Windows.Forms.Timer)target).Tick += (EventHandler)handler;

        internal static void SetAutoScaleDimensions(object target, SizeF dimensions) => ((ContainerControl)target).AutoScaleDimensions = dimensions;

        internal static void SetAutoScaleMode(object target, AutoScaleMode mode) => ((ContainerControl)target).AutoScaleMode = mode;

        internal static void SetFormClientSize(object target, Size size) => ((Form)target).ClientSize = size;

        internal static void SetFormControlBox(object target, bool value) => ((Form)target).ControlBox = value;

        internal static void SetFormIcon(object target, object icon) => ((Form)target).Icon = (Icon)icon;

        internal static void SetFormMinimizeBox(object target, bool value) => ((Form)target).MinimizeBox = value;

        internal static void SetElementName(object target, object name) => ((Control)target).Name = (string)name;

        internal static void SetFormStartPosition(object target, FormStartPosition position) => ((Form)target).StartPosition = position;

        internal static void EndInitializing(object target) => ((ISupportInitialize)target).EndInit();

        /// <summary>
        /// Passing true lays the control out immediately. Passing false defers layout to a later
        /// PerformLayout call.
        /// </summary>
        internal static void ResumeControlLayout(object target, bool performLayout) => ((Control)target).ResumeLayout(performLayout);

        internal static void ApplyControlLayout(object target) => ((Control)target).PerformLayout();

        internal static void InitializeServices()
        {
            global::Licensing2.HostBootstrap.SLV0fFIsptsZtjvFft17();
        }

        internal static void SetSlotIndex(object target, int index) => ((global::Keys.ActivationResult)target).ae(index);

        internal static void StoreObject(object value)
        {
            App.Support.StubHelpers.Discard(value);
        }

        internal static object LoadObject(object value)
        {
            return App.Support.StubHelpers.Echo((string)value);
        }

        internal static object GetProgramIcon(object workspace) => ((Workspace)workspace).ProgramIcon;

        internal static bool CheckWorkspaceItem(object workspace, object name) => ((Workspace)workspace).Ye((string)name);

        internal static object GetCommandLineArgs(object workspace) => ((Workspace)workspace).CommandLineArgs;

        /// <summary>
        /// Uses the current culture, so results can differ between machine locales.
        /// </summary>
        internal static object ToLowerText(object text) => ((string)text).ToLower();

        internal static bool ContainsText(object text, object part) => ((string)text).Contains((string)part);

        internal static object SplitText(object text, object separators) => ((string)text).Split((char[])separators);

        internal static object TrimText(object text) => ((string)text).Trim();

        internal static object ReadSessionKey(object record) => ((SessionRecord)record).GetRegion();

        internal static object ReadSessionName(object record) => ((SessionRecord)record).GetOwner();

        internal static object ReadSessionHost(object record) => ((SessionRecord)record).GetComment();

        internal static object ReadSessionToken(object record) => ((SessionRecord)record).GetCode();

        internal static bool IsSessionActive(object record) => ((SessionRecord)record).GetEnabled();

        internal static void SetCheckBoxChecked(object target, bool value) => ((CheckBox)target).Checked = value;

        internal static DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }

        internal static DateTime ReadSessionTime(object record) => ((SessionRecord)record).GetModified();

        internal static bool IsLaterThan(DateTime first, DateTime second)
        {
            // DateTime comparison uses ticks only and ignores Kind, so mixing UTC and local values
            // gives misleading answers.
            return first > second;
        }

        internal static object ReadSessionPath(object record) => ((SessionRecord)record).GetAuthor();

        internal static void WriteSessionPath(object record, object value) => ((SessionRecord)record).SetAuthor((string)value);

        internal static object ReadSessionData(object record) => ((SessionRecord)record).GetTitle();

        /// <summary>
        /// Null and "" are treated alike. Whitespace-only text counts as non-empty.
        /// </summary>
        internal static bool IsEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static void WriteSessionName(object record, object value) => ((SessionRecord)record).SetNote((string)value);

        internal static DateTime GetLocalNow()
        {
            return DateTime.Now;
        }

        internal static void WriteSessionTime(object record, DateTime value) => ((SessionRecord)record).SetModified(value);

        internal static object ReadSessionStamp(object record) => ((SessionRecord)record).GetNote();

        internal static object GetProductName()
        {
            // Read from the entry assembly's product attribute.
            return System.Windows.Forms.Application.ProductName;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null format and FormatException when the format
        /// refers to a slot above {0}.
        /// </summary>
        internal static object FormatText(object format, object argument)
        {
            return string.Format((string)format, argument);
        }

        internal static void SetControlVisible(object target, bool value) => ((Control)target).Visible = value;

        internal static int GetNextCount()
        {
            return GetUnixTimestamp();
        }

        internal static int ReadSessionIndex(object record) => ((SessionRecord)record).GetRank();

        /// <summary>
        /// The result is negative when second is later than first.
        /// </summary>
        internal static TimeSpan GetTimeDifference(DateTime first, DateTime second)
        {
            return first - second;
        }

        internal static object GetControlText(object target) => ((Control)target).Text;

        /// <summary>
        /// The NetBIOS name, limited to 15 characters.
        /// </summary>
        internal static object GetMachineName()
        {
            return Environment.MachineName;
        }

        internal static bool IsTextDifferent(object first, object second)
        {
            // String inequality compares by value, ordinally. Two nulls are equal, and null
            // differs from "".
            return (string)first != (string)second;
        }

        internal static bool IsTextEqual(object first, object second)
        {
            // Ordinal value equality, and null == null is true.
            return (string)first == (string)second;
        }

        internal static void SetControlEnabled(object target, bool value) => ((Control)target).Enabled = value;

        internal static object LoadProjectSetting(SettingsPaths path, object section, object key)
        {
            return SettingsUtilities.GetProjectSetting(path, (string)section, (string)key);
        }

        internal static int ParseInteger(object text)
        {
            // Convert.ToInt32 returns 0 for null, but throws FormatException for non-numeric text
            // and OverflowException beyond the Int32 range.
            return Convert.ToInt32((string)text);
        }

        internal static void WriteSessionIndex(object record, int value) => ((SessionRecord)record).SetRank(value);

        /// <summary>
        /// The arguments must already be an object[], and each element fills one slot. Passing any
        /// other type fails the cast instead of being wrapped.
        /// </summary>
        internal static object FormatTextArray(object format, object arguments)
        {
            return string.Format((string)format, (object[])arguments);
        }

        /// <summary>
        /// Clears through CollectionBase, so the collection's own OnClear and OnClearComplete hooks
        /// run.
        /// </summary>
        internal static void ClearCollection(object collection) => ((System.Collections.CollectionBase)collection).Clear();

        /// <summary>
        /// Only slots {0} and {1} can be filled.
        /// </summary>
        internal static object FormatTextThree(object format, object first, object second)
        {
            return string.Format((string)format, first, second);
        }

        internal static bool IsControlEnabled(object target) => ((Control)target).Enabled;

        /// <summary>
        /// Culture-independent: always '.' as the decimal separator, with no locale grouping.
        /// </summary>
        internal static object GetInvariantNumberFormat()
        {
            return NumberFormatInfo.InvariantInfo;
        }

        internal static bool IsCheckBoxChecked(object target) => ((CheckBox)target).Checked;

        internal static void SetProxyCredentials(object proxy, object credentials) => ((WebProxy)proxy).Credentials = (ICredentials)credentials;

        internal static void SetClientProxy(object client, object proxy) => ((WebClient)client).Proxy = (IWebProxy)proxy;

        /// <summary>
        /// string.Concat treats a null part as empty.
        /// </summary>
        internal static object ConcatText(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// DownloadString blocks the calling thread until the reply arrives or fails. Network
        /// errors surface as WebException.
        /// </summary>
        internal static object DownloadText(object client, object address) => ((WebClient)client).DownloadString((Uri)address);

        internal static void DisposeComponent(object target) => ((Component)target).Dispose();

        internal static object GetProcessorId()
        {
            return MachineInfo.GetInfo.GetCPUId();
        }

        internal static object GetVolumeSerialNumber(object drive)
        {
            return MachineInfo.GetInfo.GetVolumeSerial((string)drive);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when start + length exceeds the text length. For
        /// "abcdef", (2, 3) gives "cde".
        /// </summary>
        internal static object SliceText(object text, int start, int length) => ((string)text).Substring(start, length);

        internal static bool IsValueSet(object value)
        {
            return IsNumeric(value);
        }

        /// <summary>
        /// Replaces every occurrence. A null newValue removes matches, and an empty oldValue
        /// throws.
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

        /// <summary>
        /// Returns -1 when the value is not found. This IndexOf overload compares using the current
        /// culture.
        /// </summary>
        internal static int FindTextIndex(object text, object value, int start) => ((string)text).IndexOf((string)value, start);

        internal static void RefreshControl(object target) => ((Control)target).Refresh();

        internal static void SaveProjectSetting(SettingsPaths path, object section, object value)
        {
            SettingsUtilities.SetProjectSetting(path, (string)section, (string)value);
        }

        internal static object AppendTextLine(object builder, object line) => ((StringBuilder)builder).AppendLine((string)line);

        internal static int ReadSessionTotal(object record) => ((SessionRecord)record).GetPriority();

        internal static void WriteSessionLabel(object record, object value) => ((SessionRecord)record).SetTitle((string)value);

        /// <summary>
        /// Returns an empty array, not null, when no process matches.
        /// </summary>
        internal static object FindProcessesByName(object name)
        {
            return Process.GetProcessesByName((string)name);
        }

        internal static void WriteSessionFlag(object record, bool value) => ((SessionRecord)record).SetEnabled(value);

        internal static void WriteSessionToken(object record, object value) => ((SessionRecord)record).SetRegion((string)value);

        internal static void WriteSessionKey(object record, object value) => ((SessionRecord)record).SetOwner((string)value);

        internal static void WriteSessionSecret(object record, object value) => ((SessionRecord)record).SetCode((string)value);

        internal static void WriteSessionTag(object record, object value) => ((SessionRecord)record).SetComment((string)value);

        internal static object OpenVistaDatabase(object engine, object fileName, VistaDBDatabaseOpenMode mode, object password) => ((IVistaDBDDA)engine).OpenDatabase((string)fileName, mode, (string)password);

        internal static object OpenVistaTable(object databaseObject, object tableName, bool exclusive, bool readOnly) => ((IVistaDBDatabase)databaseObject).OpenTable((string)tableName, exclusive, readOnly);

        /// <summary>
        /// RowCount is a long, so callers narrowing it to int must handle large tables.
        /// </summary>
        internal static long GetTableRowCount(object table) => ((IVistaDBTable)table).RowCount;

        internal static void InsertTableRow(object table) => ((IVistaDBTable)table).Insert();

        internal static void MoveTableFirst(object table) => ((IVistaDBTable)table).First();

        internal static void PutTableString(object table, object column, object value) => ((IVistaDBTable)table).PutString((string)column, (string)value);

        internal static object ReadSessionBody(object record) => ((SessionRecord)record).GetLabel();

        internal static int ReadSessionSize(object record) => ((SessionRecord)record).GetIndex();

        internal static void PutTableInt(object table, object column, int value) => ((IVistaDBTable)table).PutInt32((string)column, value);

        #endregion
    }
}

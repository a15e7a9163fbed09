namespace SyroTia
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    using AldaVio;

    #endregion

    /// <summary>
    /// Database page: server or embedded library database, the server settings that
    /// DataAccess.GetGlobalConnection reads, and the folder of the embedded database file.
    /// </summary>
    public class ucDatabase : UserControl, ISettingsPage
    {
        #region Designer fields

        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private SimpleLabelItem lblTitle;
        private CheckEdit ckUseServer;
        private TextEdit txHost;
        private CheckEdit ckTrusted;
        private TextEdit txUser;
        private TextEdit txPassword;
        private ButtonEdit txDatabaseFolder;
        private LayoutControlItem itemUseServer;
        private LayoutControlItem itemHost;
        private LayoutControlItem itemTrusted;
        private LayoutControlItem itemUser;
        private LayoutControlItem itemPassword;
        private LayoutControlItem itemDatabaseFolder;
        private EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Class Constructors

        public ucDatabase()
        {
            this.components = null;
            // Must run before the validation rule below, which attaches to txDatabaseFolder; that
            // field stays null until InitializeLayout creates it.
            this.InitializeLayout();
            // The folder must exist; the editor is marked when it is left.
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            this.validationProvider.SetValidationRule(this.txDatabaseFolder, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
        }

        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;

        #endregion

        #region Public methods

        /// <summary>
        /// Writes every field, including the ones disabled for the current choice, so server
        /// details are kept when the embedded database is chosen. Flags are stored as
        /// bool.ToString(), "True" or "False", which bool.TryParse in GetSettings reads back.
        /// </summary>
        public void SaveSettings()
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, Workspace.UseServerDatabaseKey, this.ckUseServer.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170112), this.txHost.Text);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170178), this.txUser.Text);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170230), this.txPassword.Text);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170282), this.ckTrusted.Checked.ToString());
            // The folder is a support path, not a project setting, so RestoreDefaults resets it
            // through WriteSupportPathXML instead of SetProjectSetting.
            Paths.SetSupportPath(ResourceLookup.StringTable.GetString(170476), this.txDatabaseFolder.Text);
        }

        /// <summary>
        /// A missing key takes the same value RestoreDefaults writes, so an empty store and a
        /// restored one load the same screen; the folder is the exception and comes from the
        /// support paths.
        /// </summary>
        public void GetSettings()
        {
            bool value;
            // The result of TryParse is not needed: on failure it sets value to false, so
            // unreadable text unchecks the box, and reusing value below cannot carry this result
            // over.
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, Workspace.UseServerDatabaseKey, false.ToString()), out value);
            this.ckUseServer.Checked = value;
            this.txHost.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170112), ResourceLookup.StringTable.GetString(170156));
            this.txUser.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170178), string.Empty);
            this.txPassword.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170230), string.Empty);
            // As in GetGlobalConnection: missing means trusted, text that does not parse means not.
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170282), bool.TrueString), out value);
            this.ckTrusted.Checked = value;
            this.txDatabaseFolder.Text = Paths.GetSupportPath(ResourceLookup.StringTable.GetString(170476));
            // Assigning Checked raises CheckedChanged only when the state changes, so when the
            // stored values match the boxes the enabled states would never be set. This call
            // covers that case. It runs after both boxes are loaded, and the handler does not use
            // its null arguments.
            this.Action_OnCheckedChanged(null, null);
        }

        /// <summary>
        /// Embedded database, the connection fallbacks of GetGlobalConnection, and the default
        /// support paths (which drop the stored database folder).
        /// </summary>
        public void RestoreDefaults()
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, Workspace.UseServerDatabaseKey, false.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170112), ResourceLookup.StringTable.GetString(170156));
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170178), string.Empty);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170230), string.Empty);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(170282), bool.TrueString);
            // Must come before GetSettings, so that GetSupportPath there returns the default
            // folder and not the dropped one.
            SettingsUtilities.WriteSupportPathXML();
            // Reloads the controls from what was just written, so unsaved edits on the page are
            // discarded.
            GetSettings();
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Server fields are editable only for the server database, user and password only
        /// without a trusted connection, the file folder only for the embedded database.
        /// </summary>
        private void Action_OnCheckedChanged(object sender, EventArgs e)
        {
            this.txHost.Enabled = this.ckUseServer.Checked;
            // Disabling the trusted box keeps its checked state, so the state comes back when the
            // server is chosen again.
            this.ckTrusted.Enabled = this.ckUseServer.Checked;
            // Example: server on and trusted off enables user and password; server off disables
            // them whatever the trusted box holds.
            this.txUser.Enabled = this.ckUseServer.Checked && !this.ckTrusted.Checked;
            this.txPassword.Enabled = this.ckUseServer.Checked && !this.ckTrusted.Checked;
            this.txDatabaseFolder.Enabled = !this.ckUseServer.Checked;
        }

        private void Action_SelectFolder(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = "Select the folder of the library database file.";
            folderDlg.RootFolder = Environment.SpecialFolder.Desktop;
            // No new-folder button: the dialog asks for the folder of an existing database file,
            // and the validation rule asks for an existing folder.
            folderDlg.ShowNewFolderButton = false;
            // Cancel leaves the current text as it was; any other result takes SelectedPath.
            if (folderDlg.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            this.txDatabaseFolder.Text = folderDlg.SelectedPath;
        }

        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so it is still null here; without the
            // check this call would throw.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeLayout()
        {
            this.layoutControl = new LayoutControl();
            this.ckUseServer = new CheckEdit();
            this.txHost = new TextEdit();
            this.ckTrusted = new CheckEdit();
            this.txUser = new TextEdit();
            this.txPassword = new TextEdit();
            this.txDatabaseFolder = new ButtonEdit();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.lblTitle = new SimpleLabelItem();
            this.itemUseServer = new LayoutControlItem();
            this.itemHost = new LayoutControlItem();
            this.itemTrusted = new LayoutControlItem();
            this.itemUser = new LayoutControlItem();
            this.itemPassword = new LayoutControlItem();
            this.itemDatabaseFolder = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.ckUseServer);
            this.layoutControl.Controls.Add(this.txHost);
            this.layoutControl.Controls.Add(this.ckTrusted);
            this.layoutControl.Controls.Add(this.txUser);
            this.layoutControl.Controls.Add(this.txPassword);
            this.layoutControl.Controls.Add(this.txDatabaseFolder);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new Size(409, 318);
            this.layoutControl.TabIndex = 0;
            // 
            // editors
            // 
            this.ckUseServer.Location = new Point(12, 35);
            this.ckUseServer.Name = "ckUseServer";
            this.ckUseServer.Properties.Caption = "Use a database server instead of the embedded database";
            this.ckUseServer.Size = new Size(385, 19);
            this.ckUseServer.StyleController = this.layoutControl;
            this.ckUseServer.TabIndex = 1;
            this.ckUseServer.CheckedChanged += new EventHandler(this.Action_OnCheckedChanged);
            this.txHost.Location = new Point(112, 58);
            this.txHost.Name = "txHost";
            this.txHost.Size = new Size(285, 20);
            this.txHost.StyleController = this.layoutControl;
            this.txHost.TabIndex = 2;
            this.ckTrusted.Location = new Point(12, 82);
            this.ckTrusted.Name = "ckTrusted";
            this.ckTrusted.Properties.Caption = "Trusted connection (Windows sign-in)";
            this.ckTrusted.Size = new Size(385, 19);
            this.ckTrusted.StyleController = this.layoutControl;
            this.ckTrusted.TabIndex = 3;
            this.ckTrusted.CheckedChanged += new EventHandler(this.Action_OnCheckedChanged);
            this.txUser.Location = new Point(112, 105);
            this.txUser.Name = "txUser";
            this.txUser.Size = new Size(285, 20);
            this.txUser.StyleController = this.layoutControl;
            this.txUser.TabIndex = 4;
            this.txPassword.Location = new Point(112, 129);
            this.txPassword.Name = "txPassword";
            this.txPassword.Properties.PasswordChar = '*';
            this.txPassword.Size = new Size(285, 20);
            this.txPassword.StyleController = this.layoutControl;
            this.txPassword.TabIndex = 5;
            this.txDatabaseFolder.Location = new Point(112, 153);
            this.txDatabaseFolder.Name = "txDatabaseFolder";
            this.txDatabaseFolder.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txDatabaseFolder.Size = new Size(285, 20);
            this.txDatabaseFolder.StyleController = this.layoutControl;
            this.txDatabaseFolder.TabIndex = 6;
            this.txDatabaseFolder.ButtonClick += new ButtonPressedEventHandler(this.Action_SelectFolder);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.lblTitle,
            this.itemUseServer,
            this.itemHost,
            this.itemTrusted,
            this.itemUser,
            this.itemPassword,
            this.itemDatabaseFolder,
            this.emptySpaceItem1});
            this.layoutControlGroupRoot.Location = new Point(0, 0);
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Size = new Size(409, 318);
            this.layoutControlGroupRoot.Text = "Root";
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AppearanceItemCaption.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.AppearanceItemCaption.Options.UseFont = true;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(389, 23);
            this.lblTitle.Text = "Library database";
            this.lblTitle.TextSize = new Size(190, 19);
            // 
            // layout items, stacked below the title
            // 
            this.itemUseServer.Control = this.ckUseServer;
            this.itemUseServer.Location = new Point(0, 23);
            this.itemUseServer.Name = "itemUseServer";
            this.itemUseServer.Size = new Size(389, 23);
            this.itemUseServer.TextVisible = false;
            this.itemHost.Control = this.txHost;
            this.itemHost.Location = new Point(0, 46);
            this.itemHost.Name = "itemHost";
            this.itemHost.Size = new Size(389, 24);
            this.itemHost.Text = "Server:";
            this.itemHost.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemHost.TextSize = new Size(95, 20);
            this.itemHost.TextToControlDistance = 5;
            this.itemTrusted.Control = this.ckTrusted;
            this.itemTrusted.Location = new Point(0, 70);
            this.itemTrusted.Name = "itemTrusted";
            this.itemTrusted.Size = new Size(389, 23);
            this.itemTrusted.TextVisible = false;
            this.itemUser.Control = this.txUser;
            this.itemUser.Location = new Point(0, 93);
            this.itemUser.Name = "itemUser";
            this.itemUser.Size = new Size(389, 24);
            this.itemUser.Text = "User:";
            this.itemUser.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemUser.TextSize = new Size(95, 20);
            this.itemUser.TextToControlDistance = 5;
            this.itemPassword.Control = this.txPassword;
            this.itemPassword.Location = new Point(0, 117);
            this.itemPassword.Name = "itemPassword";
            this.itemPassword.Size = new Size(389, 24);
            this.itemPassword.Text = "Password:";
            this.itemPassword.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemPassword.TextSize = new Size(95, 20);
            this.itemPassword.TextToControlDistance = 5;
            this.itemDatabaseFolder.Control = this.txDatabaseFolder;
            this.itemDatabaseFolder.Location = new Point(0, 141);
            this.itemDatabaseFolder.Name = "itemDatabaseFolder";
            this.itemDatabaseFolder.Size = new Size(389, 24);
            this.itemDatabaseFolder.Text = "Database folder:";
            this.itemDatabaseFolder.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemDatabaseFolder.TextSize = new Size(95, 20);
            this.itemDatabaseFolder.TextToControlDistance = 5;
            // The filler takes the rest: 165 + 133 = 298, leaving 20 of the 318 height for the
            // group's margins. Widths likewise are 409 − 20 = 389.
            this.emptySpaceItem1.Location = new Point(0, 165);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(389, 133);
            // 
            // ucDatabase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ucDatabase";
            this.Size = new Size(409, 318);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

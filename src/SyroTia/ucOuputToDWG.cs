namespace SyroTia
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    using AldaVio;

    #endregion

    /// <summary>
    /// DWG output page: the options and the folder that the library window reads when it exports
    /// an equipment block (frmEquipmentLibrary.ExportEquipmentBlock).
    /// </summary>
    public class ucOuputToDWG : UserControl, ISettingsPage
    {
        #region Designer fields

        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private SimpleLabelItem lblTitle;
        private CheckEdit ckShowSaveDialog;
        private CheckEdit ckManufacturerFolder;
        private CheckEdit ckOverwrite;
        private CheckEdit ckTimeStamp;
        private ButtonEdit txExportFolder;
        private ComboBoxEdit cbxExtension;
        private LayoutControlItem itemShowSaveDialog;
        private LayoutControlItem itemManufacturerFolder;
        private LayoutControlItem itemOverwrite;
        private LayoutControlItem itemTimeStamp;
        private LayoutControlItem itemExportFolder;
        private LayoutControlItem itemExtension;
        private EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Class Constructors

        public ucOuputToDWG()
        {
            this.components = null;
            // Runs first because the rule below attaches to txExportFolder, which InitializeLayout
            // creates.
            this.InitializeLayout();
            // The folder must exist; the editor is marked when it is left.
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            this.validationProvider.SetValidationRule(this.txExportFolder, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
        }

        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;

        #endregion

        #region Public methods

        /// <summary>
        /// Writes the export settings under the keys ExportEquipmentBlock reads.
        /// </summary>
        public void SaveSettings()
        {
            // Flags are stored as "True" or "False", the text ReadSwitch parses back.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(41948), this.ckShowSaveDialog.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(41982), this.ckManufacturerFolder.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42016), this.ckOverwrite.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42050), this.ckTimeStamp.Checked.ToString());
            // Unlike the database folder on the database page, the export folder is a plain
            // project setting.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42072), this.txExportFolder.Text);
            // Stores the combo's text as shown, not a list index.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42096), this.cbxExtension.Text);
        }

        /// <summary>
        /// Fills the controls with the stored values, or with the fallbacks the export uses.
        /// </summary>
        public void GetSettings()
        {
            // All four go through ReadSwitch, so a missing key checks the box.
            this.ckShowSaveDialog.Checked = ReadSwitch(41948);
            this.ckManufacturerFolder.Checked = ReadSwitch(41982);
            this.ckOverwrite.Checked = ReadSwitch(42016);
            this.ckTimeStamp.Checked = ReadSwitch(42050);
            // DefaultExportFolder only supplies the fallback here; nothing on this page creates
            // that folder.
            this.txExportFolder.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42072), DefaultExportFolder());

            // Cleared first because GetSettings also runs from RestoreDefaults; without this, each
            // reload would add the same entry again.
            this.cbxExtension.Properties.Items.Clear();
            this.cbxExtension.Properties.Items.Add(ResourceLookup.StringTable.GetString(42128));
            // The only list entry, id 42128, is also the value used when none is stored.
            this.cbxExtension.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42096), ResourceLookup.StringTable.GetString(42128));
        }

        /// <summary>
        /// Writes the values the export falls back to, then reloads the controls.
        /// </summary>
        public void RestoreDefaults()
        {
            // All four switches are on, the same value ReadSwitch gives for a missing key, so
            // restoring and deleting the keys behave alike.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(41948), true.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(41982), true.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42016), true.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42050), true.ToString());
            // Computed again on each restore, so it follows the current user's documents folder.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42072), DefaultExportFolder());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(42096), ResourceLookup.StringTable.GetString(42128));
            // Reloads from what was just written, so unsaved edits on the page are discarded.
            GetSettings();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Like the export, a missing switch is on and text that does not parse is off.
        /// </summary>
        private static bool ReadSwitch(int id)
        {
            bool value;
            // Example: no stored value gives "True" and so true. "false" or "FALSE" gives false.
            // "1" or "yes" does not parse and also gives false.
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(id), true.ToString()), out value);
            return value;
        }

        /// <summary>
        /// Example: the user's documents folder joined with Application.ProductName, giving a
        /// sub-folder named after the product.
        /// </summary>
        private static string DefaultExportFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName);
        }

        #endregion

        #region UI Events

        private void Action_SelectFolder(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = "Select the folder that exported blocks are written to.";
            folderDlg.RootFolder = Environment.SpecialFolder.Desktop;
            // New folders are allowed here, so a new export folder can be made and picked in one
            // step.
            folderDlg.ShowNewFolderButton = true;
            // Cancel keeps the current text.
            if (folderDlg.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            this.txExportFolder.Text = folderDlg.SelectedPath;
        }

        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeLayout()
        {
            this.layoutControl = new LayoutControl();
            this.ckShowSaveDialog = new CheckEdit();
            this.ckManufacturerFolder = new CheckEdit();
            this.ckOverwrite = new CheckEdit();
            this.ckTimeStamp = new CheckEdit();
            this.txExportFolder = new ButtonEdit();
            this.cbxExtension = new ComboBoxEdit();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.lblTitle = new SimpleLabelItem();
            this.itemShowSaveDialog = new LayoutControlItem();
            this.itemManufacturerFolder = new LayoutControlItem();
            this.itemOverwrite = new LayoutControlItem();
            this.itemTimeStamp = new LayoutControlItem();
            this.itemExportFolder = new LayoutControlItem();
            this.itemExtension = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.ckShowSaveDialog);
            this.layoutControl.Controls.Add(this.ckManufacturerFolder);
            this.layoutControl.Controls.Add(this.ckOverwrite);
            this.layoutControl.Controls.Add(this.ckTimeStamp);
            this.layoutControl.Controls.Add(this.txExportFolder);
            this.layoutControl.Controls.Add(this.cbxExtension);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new Size(409, 318);
            this.layoutControl.TabIndex = 0;
            // 
            // txExportFolder
            // 
            this.txExportFolder.Location = new Point(82, 35);
            this.txExportFolder.Name = "txExportFolder";
            this.txExportFolder.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            // A long path is shortened in the middle with an ellipsis when drawn; Text keeps the
            // full path.
            this.txExportFolder.Properties.Appearance.TextOptions.Trimming = Trimming.EllipsisPath;
            this.txExportFolder.Size = new Size(315, 20);
            this.txExportFolder.StyleController = this.layoutControl;
            this.txExportFolder.TabIndex = 1;
            this.txExportFolder.ButtonClick += new ButtonPressedEventHandler(this.Action_SelectFolder);
            // 
            // cbxExtension
            // 
            this.cbxExtension.Location = new Point(82, 59);
            this.cbxExtension.Name = "cbxExtension";
            this.cbxExtension.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cbxExtension.Size = new Size(315, 20);
            this.cbxExtension.StyleController = this.layoutControl;
            this.cbxExtension.TabIndex = 2;
            // 
            // check boxes
            // 
            this.ckShowSaveDialog.Location = new Point(12, 83);
            this.ckShowSaveDialog.Name = "ckShowSaveDialog";
            this.ckShowSaveDialog.Properties.Caption = "Ask for the file name when exporting";
            this.ckShowSaveDialog.Size = new Size(385, 19);
            this.ckShowSaveDialog.StyleController = this.layoutControl;
            this.ckShowSaveDialog.TabIndex = 3;
            this.ckManufacturerFolder.Location = new Point(12, 106);
            this.ckManufacturerFolder.Name = "ckManufacturerFolder";
            this.ckManufacturerFolder.Properties.Caption = "Write each manufacturer's blocks to its own sub-folder";
            this.ckManufacturerFolder.Size = new Size(385, 19);
            this.ckManufacturerFolder.StyleController = this.layoutControl;
            this.ckManufacturerFolder.TabIndex = 4;
            this.ckOverwrite.Location = new Point(12, 129);
            this.ckOverwrite.Name = "ckOverwrite";
            this.ckOverwrite.Properties.Caption = "Overwrite existing files without asking";
            this.ckOverwrite.Size = new Size(385, 19);
            this.ckOverwrite.StyleController = this.layoutControl;
            this.ckOverwrite.TabIndex = 5;
            this.ckTimeStamp.Location = new Point(12, 152);
            this.ckTimeStamp.Name = "ckTimeStamp";
            this.ckTimeStamp.Properties.Caption = "Add a time stamp to the file name";
            this.ckTimeStamp.Size = new Size(385, 19);
            this.ckTimeStamp.StyleController = this.layoutControl;
            this.ckTimeStamp.TabIndex = 6;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            // Each item's Location sets where it appears, and it puts the folder and file type
            // rows above the check boxes.
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.lblTitle,
            this.itemExportFolder,
            this.itemExtension,
            this.itemShowSaveDialog,
            this.itemManufacturerFolder,
            this.itemOverwrite,
            this.itemTimeStamp,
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
            this.lblTitle.Text = "DWG output";
            this.lblTitle.TextSize = new Size(190, 19);
            // 
            // layout items, stacked below the title
            // 
            this.itemExportFolder.Control = this.txExportFolder;
            this.itemExportFolder.Location = new Point(0, 23);
            this.itemExportFolder.Name = "itemExportFolder";
            this.itemExportFolder.Size = new Size(389, 24);
            this.itemExportFolder.Text = "Folder:";
            this.itemExportFolder.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemExportFolder.TextSize = new Size(65, 20);
            this.itemExportFolder.TextToControlDistance = 5;
            this.itemExtension.Control = this.cbxExtension;
            this.itemExtension.Location = new Point(0, 47);
            this.itemExtension.Name = "itemExtension";
            this.itemExtension.Size = new Size(389, 24);
            this.itemExtension.Text = "File type:";
            this.itemExtension.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemExtension.TextSize = new Size(65, 20);
            this.itemExtension.TextToControlDistance = 5;
            this.itemShowSaveDialog.Control = this.ckShowSaveDialog;
            this.itemShowSaveDialog.Location = new Point(0, 71);
            this.itemShowSaveDialog.Name = "itemShowSaveDialog";
            this.itemShowSaveDialog.Size = new Size(389, 23);
            this.itemShowSaveDialog.TextVisible = false;
            this.itemManufacturerFolder.Control = this.ckManufacturerFolder;
            this.itemManufacturerFolder.Location = new Point(0, 94);
            this.itemManufacturerFolder.Name = "itemManufacturerFolder";
            this.itemManufacturerFolder.Size = new Size(389, 23);
            this.itemManufacturerFolder.TextVisible = false;
            this.itemOverwrite.Control = this.ckOverwrite;
            this.itemOverwrite.Location = new Point(0, 117);
            this.itemOverwrite.Name = "itemOverwrite";
            this.itemOverwrite.Size = new Size(389, 23);
            this.itemOverwrite.TextVisible = false;
            this.itemTimeStamp.Control = this.ckTimeStamp;
            this.itemTimeStamp.Location = new Point(0, 140);
            this.itemTimeStamp.Name = "itemTimeStamp";
            this.itemTimeStamp.Size = new Size(389, 23);
            this.itemTimeStamp.TextVisible = false;
            // The filler takes the rest: 163 + 135 = 298, the 318 height less 20 for margins.
            this.emptySpaceItem1.Location = new Point(0, 163);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(389, 135);
            // 
            // ucOuputToDWG
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ucOuputToDWG";
            this.Size = new Size(409, 318);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

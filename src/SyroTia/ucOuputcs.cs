/*
 * Provides a settings page for output options: a CSV output folder with a default-location switch,
 * a channel and harness choice, three option check boxes and a switch for the Excel report
 * directory. The constructor builds the controls through InitializeLayout and then attaches a
 * validation rule to the folder editor. GetSettings reads each value from the application settings
 * store through SettingsUtilities into the controls. SaveSettings writes the control values back
 * under the same keys. RestoreDefaults writes a fixed set of values and then calls GetSettings so
 * the controls show them. Ticking the default-location box runs Action_OnCheckedChanged, which
 * disables the folder editor, the channel combo and the three option check boxes, and the folder
 * editor's button opens a folder picker.
 */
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
    using DevExpress.XtraLayout;
    using DevExpress.XtraEditors.Controls;

    using AldaVio;

    #endregion

    /// <summary>
    /// Output User Control.
    /// </summary>
    public class ucOuputcs : UserControl, ISettingsPage
    {
        #region Designer fields

        /// <summary>
        /// Container for disposable components; the constructor starts it as null, and Dispose
        /// disposes it only when it is non-null.
        /// </summary>
        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        /// <summary>
        /// Folder text for CSV output. It carries a single editor button whose click opens the
        /// folder picker, and it is the only editor with a validation rule.
        /// </summary>
        private ButtonEdit txCustomLocation;
        private SimpleLabelItem lblTitle;
        private LayoutControlItem itemCustomLocation;
        /// <summary>
        /// Master switch stored under UseDefaultCSVLocation; while it is checked,
        /// Action_OnCheckedChanged keeps the folder, channel and three option editors disabled.
        /// </summary>
        private CheckEdit ckUseDefaultLocation;
        /// <summary>
        /// Channel and harness choice, filled by GetSettings with seven fixed entries; its Text,
        /// not an index, is what gets stored.
        /// </summary>
        private ComboBoxEdit cbxChannelFiles;
        private SimpleLabelItem lblCsvSection;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem itemChannelFiles;
        private LayoutControlItem itemUseDefaultLocation;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;
        /// <summary>
        /// Excel report directory switch; unlike the other check boxes it is not disabled by the
        /// default-location switch.
        /// </summary>
        private CheckEdit ckReportUseDefaultDir;
        private LayoutControlItem itemReportUseDefaultDir;
        private EmptySpaceItem emptySpaceItem4;
        private SimpleLabelItem lblNote;
        private CheckEdit ckUseCustomChannelFile;
        private LayoutControlItem itemUseCustomChannelFile;
        private CheckEdit ckUseCustomCutListLocation;
        private LayoutControlItem itemUseCustomCutListLocation;
        /// <summary>
        /// Stored under the key WriteSeperator, and that exact spelling must be kept in all three
        /// methods that use it.
        /// </summary>
        private CheckEdit ckWriteSeparator;
        private LayoutControlItem itemWriteSeparator;

        #endregion

        #region Class Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ucOuputcs()
        {
            this.components = null;
            // The layout must be built first, because the rule below is attached to
            // txCustomLocation, which InitializeLayout creates; before that call the field is
            // still null.
            this.InitializeLayout();
            // The CSV folder must exist; the editor is marked when it is left.
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // Only txCustomLocation gets a rule, so the channel combo and the check boxes are not
            // validated. The ErrorText is the message the provider reports when the rule fails.
            this.validationProvider.SetValidationRule(this.txCustomLocation, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
        }

        /// <summary>
        /// Created in the constructor after InitializeLayout rather than inside it, and holds the
        /// single rule for txCustomLocation. SaveSettings does not consult it, so saving writes
        /// whatever text is in the editor.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;

        #endregion

        #region Public methods

        /// <summary>
        /// Method to save output settings.
        /// </summary>
        public void SaveSettings()
        {
            // Save registry settings
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseDefaultCSVLocation", ckUseDefaultLocation.Checked.ToString());
            // Booleans are written with bool.ToString, giving "True" or "False", which GetSettings
            // reads back with bool.TryParse. The channel entry is stored as the combo's visible
            // text, such as "OPT3".
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "ChannelAndHarnessLocation", this.cbxChannelFiles.Text);
            // The folder is written even while the default-location box is checked and the editor
            // is disabled, so the custom folder is kept for when the box is cleared again.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "CSVLocation", this.txCustomLocation.Text);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseDefaultExcelReportLocation", ckReportUseDefaultDir.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseCustomChannelFile", ckUseCustomChannelFile.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseCustomLocation", ckUseCustomCutListLocation.Checked.ToString());
            // Every key here must match the keys in GetSettings and RestoreDefaults exactly; a
            // renamed key would make GetSettings look up a key this method never wrote.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "WriteSeperator", ckWriteSeparator.Checked.ToString());
        }

        /// <summary>
        /// Method to get output settings.
        /// </summary>
        public void GetSettings()
        {
            // value is reused for every boolean lookup, so each read overwrites the previous text
            // before it is parsed.
            string value;
            bool useDefault;
            string defaultFolder;

            // enableControls is reused for two separate settings, the report directory and the
            // custom channel file; it does not enable anything itself.
            bool enableControls;

            // Get use default.
            value = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "UseDefaultCSVLocation", true.ToString());
            // TryParse ignores case, so "True" and "true" both give true; any other text, such as
            // "yes", fails and the fallback below applies.
            if (!bool.TryParse(value, out useDefault))
            {
                // An unparsable value leaves the box unchecked, which differs from the true passed
                // as the default above.
                useDefault = false;
            }

            // Set use default checkbox
            this.ckUseDefaultLocation.Checked = useDefault;

            // Apply setting right away.
            this.Action_OnCheckedChanged(null, null);

            // Get CSV default location.
            defaultFolder = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "CSVLocation", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName));

            // The enable state was applied above by calling the handler directly, because
            // CheckedChanged fires only when Checked actually changes; without that call, a stored
            // value equal to the current one would leave the editors in their old state. The
            // folder default here is the same Personal-plus-product-name path that RestoreDefaults
            // writes.
            this.txCustomLocation.Text = defaultFolder;

            // Items are cleared first because RestoreDefaults calls GetSettings again; without the
            // Clear, each call would append another seven entries.
            this.cbxChannelFiles.Properties.Items.Clear();
            // The list is fixed in code: NONE followed by OPT1 to OPT6, seven entries in all.
            this.cbxChannelFiles.Properties.Items.Add("NONE");
            this.cbxChannelFiles.Properties.Items.Add("OPT1");
            this.cbxChannelFiles.Properties.Items.Add("OPT2");
            this.cbxChannelFiles.Properties.Items.Add("OPT3");
            this.cbxChannelFiles.Properties.Items.Add("OPT4");
            this.cbxChannelFiles.Properties.Items.Add("OPT5");
            this.cbxChannelFiles.Properties.Items.Add("OPT6");

            // Defaults to NONE, the first list entry, which is also the value RestoreDefaults
            // writes.
            string selectedString = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "ChannelAndHarnessLocation", "NONE");
            // The stored text is assigned directly rather than by index; because the combo
            // disables typing, the user can afterwards only pick one of the seven entries.
            this.cbxChannelFiles.Text = selectedString;

            // Use report default location.
            value = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "UseDefaultExcelReportLocation", true.ToString());

            // Same parse rule as above: any text other than true or false in any case yields false
            // here.
            if (!bool.TryParse(value, out enableControls))
            {
                // Default to false.
                enableControls = false;
            }

            // No handler is attached to the report switch, so a change only matters once
            // SaveSettings stores it.
            this.ckReportUseDefaultDir.Checked = enableControls;

            // Use custom channel file.
            value = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "UseCustomChannelFile", true.ToString());
            // UseCustomChannelFile also falls back to unchecked on unparsable text, even though
            // its default argument is true.
            if (!bool.TryParse(value, out enableControls))
            {
                enableControls = false;
            }

            // Whether this box is enabled was already decided by the earlier direct handler call,
            // so setting Checked here leaves its Enabled state alone.
            this.ckUseCustomChannelFile.Checked = enableControls;

            // Get use custom location setting.
            bool custom;
            // Unlike the three boolean keys above, this one and WriteSeperator pass false as their
            // default.
            value = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "UseCustomLocation", false.ToString());
            // Here the default argument and the parse fallback agree on false.
            if (!bool.TryParse(value, out custom))
            {
                custom = false;
            }

            // Set use custom checkbox.
            this.ckUseCustomCutListLocation.Checked = custom;

            // Get write seperator status.
            bool writeSeperator;
            // The key is spelled WriteSeperator, as in SaveSettings and RestoreDefaults.
            value = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "WriteSeperator", false.ToString());
            if (!bool.TryParse(value, out writeSeperator))
            {
                writeSeperator = false;
            }

            // The order of these reads matters only for the default-location box, whose handler
            // must run after its Checked value is set.
            this.ckWriteSeparator.Checked = writeSeperator;
        }

        /// <summary>
        /// Method to restore factory default settings.
        /// </summary>
        public void RestoreDefaults()
        {
            // Save registry settings.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseDefaultCSVLocation", true.ToString());
            // Each value written here equals the default argument GetSettings passes for the same
            // key, for example NONE for the channel and true for UseCustomChannelFile, so restored
            // values and read defaults agree key for key.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "ChannelAndHarnessLocation", "NONE");
            // The folder default is the Personal special folder joined with
            // Application.ProductName; for a Personal folder of D:\Docs and a product name of
            // Tool, this stores D:\Docs\Tool.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "CSVLocation", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName));
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseDefaultExcelReportLocation", true.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseCustomChannelFile", true.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "UseCustomLocation", false.ToString());
            // GetSettings runs last so the controls are refreshed from the values just written;
            // calling it first would show the old settings. It also reruns the enable handler and
            // refills the combo.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "WriteSeperator", false.ToString());

            // Get settings will populate controls from defaults.
            GetSettings();
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Event for when the use default button is clicked.
        /// </summary>
        /// <param name="sender">object isntance.</param>
        /// <param name="e">Not used.</param>
        private void Action_OnCheckedChanged(object sender, EventArgs e)
        {
            // Each editor's Enabled is the inverse of the checkbox: checked disables all five,
            // cleared enables them. sender and e are ignored, which is why GetSettings can call
            // this with null arguments.
            this.txCustomLocation.Enabled = !this.ckUseDefaultLocation.Checked;
            this.cbxChannelFiles.Enabled = !this.ckUseDefaultLocation.Checked;
            this.ckUseCustomChannelFile.Enabled = !this.ckUseDefaultLocation.Checked;
            this.ckUseCustomCutListLocation.Enabled = !this.ckUseDefaultLocation.Checked;
            // ckReportUseDefaultDir is not in this list, so it stays enabled in both states.
            // Disabling only blocks editing; SaveSettings still reads and stores the values of
            // disabled controls.
            this.ckWriteSeparator.Enabled = !this.ckUseDefaultLocation.Checked;
        }

        /// <summary>
        /// Event to handle Save To button click event.
        /// </summary>
        /// <param name="sender">Object instance.</param>
        /// <param name="e">Not used.</param>
        private void Action_SaveLocation(object sender, ButtonPressedEventArgs e)
        {
            // A new dialog is created on each click and disposed by the using block when the
            // handler leaves, including on the early Cancel return.
            using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
            {

                folderDlg.Description = "Please select or create a folder where you want to generate IICS CSV files.";
                // Browsing is rooted at the Desktop, and the dialog shows its folder tree from
                // there.
                folderDlg.RootFolder = Environment.SpecialFolder.Desktop;

                // Force a new folder button to be shown.
                folderDlg.ShowNewFolderButton = true;

                // Only Cancel leaves the text unchanged; any other result copies SelectedPath into
                // the editor.
                if (folderDlg.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // Setting Text changes the folder only on screen; nothing is stored until
                // SaveSettings is called.
                this.txCustomLocation.Text = folderDlg.SelectedPath;
            }
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is disposed only when set and only on an explicit
            // dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call runs in both cases, releasing the control's own resources and
            // children.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the layout of this page.
        /// </summary>
        private void InitializeLayout()
        {
            // Tool tips are built as locals. Each SuperToolTip gets a title item and a body item
            // and is then attached to one editor's SuperTip, six in all; ckReportUseDefaultDir
            // gets none.
            SuperToolTip superToolTipWriteSeparator = new SuperToolTip();
            ToolTipTitleItem toolTipTitleWriteSeparator = new ToolTipTitleItem();
            ToolTipItem toolTipItemWriteSeparator = new ToolTipItem();
            SuperToolTip superToolTipCutList = new SuperToolTip();
            ToolTipTitleItem toolTipTitleCutList = new ToolTipTitleItem();
            ToolTipItem toolTipItemCutList = new ToolTipItem();
            SuperToolTip superToolTipChannelFile = new SuperToolTip();
            ToolTipTitleItem toolTipTitleChannelFile = new ToolTipTitleItem();
            ToolTipItem toolTipItemChannelFile = new ToolTipItem();
            SuperToolTip superToolTipUseDefault = new SuperToolTip();
            ToolTipTitleItem toolTipTitleUseDefault = new ToolTipTitleItem();
            ToolTipItem toolTipItemUseDefault = new ToolTipItem();
            SuperToolTip superToolTipChannelFiles = new SuperToolTip();
            ToolTipTitleItem toolTipTitleChannelFiles = new ToolTipTitleItem();
            ToolTipItem toolTipItemChannelFiles = new ToolTipItem();
            SuperToolTip superToolTipCustomLocation = new SuperToolTip();
            ToolTipTitleItem toolTipTitleCustomLocation = new ToolTipTitleItem();
            ToolTipItem toolTipItemCustomLocation = new ToolTipItem();
            // Resource manager for this type; only lblNote's two strings are read from it.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucOuputcs));
            // All editors and layout items are created before any property is set, because the
            // settings below refer across objects, such as each item's Control and each editor's
            // StyleController.
            this.layoutControl = new LayoutControl();
            this.ckWriteSeparator = new CheckEdit();
            this.ckUseCustomCutListLocation = new CheckEdit();
            this.ckUseCustomChannelFile = new CheckEdit();
            this.ckUseDefaultLocation = new CheckEdit();
            this.cbxChannelFiles = new ComboBoxEdit();
            this.txCustomLocation = new ButtonEdit();
            this.ckReportUseDefaultDir = new CheckEdit();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.lblTitle = new SimpleLabelItem();
            this.itemCustomLocation = new LayoutControlItem();
            this.lblCsvSection = new SimpleLabelItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.itemChannelFiles = new LayoutControlItem();
            this.itemUseDefaultLocation = new LayoutControlItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            this.emptySpaceItem3 = new EmptySpaceItem();
            this.itemReportUseDefaultDir = new LayoutControlItem();
            this.emptySpaceItem4 = new EmptySpaceItem();
            this.lblNote = new SimpleLabelItem();
            this.itemUseCustomChannelFile = new LayoutControlItem();
            this.itemUseCustomCutListLocation = new LayoutControlItem();
            this.itemWriteSeparator = new LayoutControlItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            // BeginInit and SuspendLayout batch the property changes below so layout is computed
            // at the matching EndInit and ResumeLayout calls at the end; the EndInit list mirrors
            // this BeginInit list entry for entry.
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.ckWriteSeparator.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckUseCustomCutListLocation.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckUseCustomChannelFile.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckUseDefaultLocation.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbxChannelFiles.Properties)).BeginInit();
            ((ISupportInitialize)(this.txCustomLocation.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckReportUseDefaultDir.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((ISupportInitialize)(this.lblTitle)).BeginInit();
            ((ISupportInitialize)(this.itemCustomLocation)).BeginInit();
            ((ISupportInitialize)(this.lblCsvSection)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.itemChannelFiles)).BeginInit();
            ((ISupportInitialize)(this.itemUseDefaultLocation)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((ISupportInitialize)(this.itemReportUseDefaultDir)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((ISupportInitialize)(this.lblNote)).BeginInit();
            ((ISupportInitialize)(this.itemUseCustomChannelFile)).BeginInit();
            ((ISupportInitialize)(this.itemUseCustomCutListLocation)).BeginInit();
            ((ISupportInitialize)(this.itemWriteSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.ckWriteSeparator);
            // Editors are added to the layout control's Controls, but their placement comes from
            // the layout items below, which point at them through Control.
            this.layoutControl.Controls.Add(this.ckUseCustomCutListLocation);
            this.layoutControl.Controls.Add(this.ckUseCustomChannelFile);
            this.layoutControl.Controls.Add(this.ckUseDefaultLocation);
            this.layoutControl.Controls.Add(this.cbxChannelFiles);
            this.layoutControl.Controls.Add(this.txCustomLocation);
            this.layoutControl.Controls.Add(this.ckReportUseDefaultDir);
            // Fill docking makes the layout control cover the whole page, so its items resize with
            // the page.
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupRoot;
            // The layout control, its root group and the page all use 409 by 318.
            this.layoutControl.Size = new Size(409, 318);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl";
            // 
            // ckWriteSeparator
            // 
            this.ckWriteSeparator.Location = new Point(12, 179);
            // Each editor's Location equals its layout item's Location plus 12 in both directions,
            // and each check box is 4 narrower than its item: this box sits at (12,179) for an
            // item at (0,167) and is 385 wide against 389.
            this.ckWriteSeparator.Name = "ckWriteSeparator";
            this.ckWriteSeparator.Properties.Caption = "Write separator";
            this.ckWriteSeparator.Size = new Size(385, 19);
            this.ckWriteSeparator.StyleController = this.layoutControl;
            toolTipTitleWriteSeparator.Text = "Write separator";
            toolTipItemWriteSeparator.LeftIndent = 6;
            toolTipItemWriteSeparator.Text = "Write the separator into the output file.";
            superToolTipWriteSeparator.Items.Add(toolTipTitleWriteSeparator);
            superToolTipWriteSeparator.Items.Add(toolTipItemWriteSeparator);
            this.ckWriteSeparator.SuperTip = superToolTipWriteSeparator;
            // TabIndex values run from 4 to 10: folder 4, channel 5, default-location 6, report 7,
            // then custom channel file 8, cut list 9 and this box 10.
            this.ckWriteSeparator.TabIndex = 10;
            // 
            // ckUseCustomCutListLocation
            // 
            this.ckUseCustomCutListLocation.Location = new Point(12, 156);
            this.ckUseCustomCutListLocation.Name = "ckUseCustomCutListLocation";
            this.ckUseCustomCutListLocation.Properties.Caption = "Use custom cut list location";
            this.ckUseCustomCutListLocation.Size = new Size(385, 19);
            this.ckUseCustomCutListLocation.StyleController = this.layoutControl;
            toolTipTitleCutList.Text = "Cut list location";
            toolTipItemCutList.LeftIndent = 6;
            toolTipItemCutList.Text = "Save the cut list file to a custom location.";
            superToolTipCutList.Items.Add(toolTipTitleCutList);
            superToolTipCutList.Items.Add(toolTipItemCutList);
            this.ckUseCustomCutListLocation.SuperTip = superToolTipCutList;
            this.ckUseCustomCutListLocation.TabIndex = 9;
            // 
            // ckUseCustomChannelFile
            // 
            this.ckUseCustomChannelFile.Location = new Point(12, 133);
            this.ckUseCustomChannelFile.Name = "ckUseCustomChannelFile";
            this.ckUseCustomChannelFile.Properties.Caption = "Use custom channel file";
            this.ckUseCustomChannelFile.Size = new Size(385, 19);
            this.ckUseCustomChannelFile.StyleController = this.layoutControl;
            toolTipTitleChannelFile.Text = "Channel file";
            toolTipItemChannelFile.LeftIndent = 6;
            toolTipItemChannelFile.Text = "Use the selected channel file for the output.";
            superToolTipChannelFile.Items.Add(toolTipTitleChannelFile);
            superToolTipChannelFile.Items.Add(toolTipItemChannelFile);
            this.ckUseCustomChannelFile.SuperTip = superToolTipChannelFile;
            this.ckUseCustomChannelFile.TabIndex = 8;
            // 
            // ckUseDefaultLocation
            // 
            this.ckUseDefaultLocation.Location = new Point(12, 62);
            this.ckUseDefaultLocation.Name = "ckUseDefaultLocation";
            this.ckUseDefaultLocation.Properties.Caption = "Use default location";
            this.ckUseDefaultLocation.Size = new Size(385, 19);
            this.ckUseDefaultLocation.StyleController = this.layoutControl;
            toolTipTitleUseDefault.Text = "Default location";
            toolTipItemUseDefault.LeftIndent = 6;
            toolTipItemUseDefault.Text = "Generate CSV files in the default location.";
            superToolTipUseDefault.Items.Add(toolTipTitleUseDefault);
            superToolTipUseDefault.Items.Add(toolTipItemUseDefault);
            this.ckUseDefaultLocation.SuperTip = superToolTipUseDefault;
            this.ckUseDefaultLocation.TabIndex = 6;
            // The only handler that reacts to check changes; it reruns on every change of Checked,
            // including changes made from GetSettings.
            this.ckUseDefaultLocation.CheckedChanged += new EventHandler(this.Action_OnCheckedChanged);
            // 
            // cbxChannelFiles
            // 
            this.cbxChannelFiles.Location = new Point(70, 85);
            this.cbxChannelFiles.Name = "cbxChannelFiles";
            // A Combo button gives the editor its drop-down arrow.
            this.cbxChannelFiles.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            // DisableTextEditor stops typing, so the text can only come from the list or from code
            // such as GetSettings.
            this.cbxChannelFiles.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Labelled editors start at x 70, which is the 12 offset plus the 53 caption width and
            // the 5 gap; their width of 327 is the check boxes' 385 less that 58.
            this.cbxChannelFiles.Size = new Size(327, 20);
            this.cbxChannelFiles.StyleController = this.layoutControl;
            toolTipTitleChannelFiles.Text = "Channel and harness file";
            toolTipItemChannelFiles.LeftIndent = 6;
            toolTipItemChannelFiles.Text = "Select the channel and harness file to use.";
            superToolTipChannelFiles.Items.Add(toolTipTitleChannelFiles);
            superToolTipChannelFiles.Items.Add(toolTipItemChannelFiles);
            this.cbxChannelFiles.SuperTip = superToolTipChannelFiles;
            this.cbxChannelFiles.TabIndex = 5;
            // 
            // txCustomLocation
            // 
            this.txCustomLocation.Location = new Point(70, 109);
            this.txCustomLocation.Name = "txCustomLocation";
            // A single EditorButton with default settings; its ButtonClick opens the folder
            // picker.
            this.txCustomLocation.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txCustomLocation.Size = new Size(327, 20);
            this.txCustomLocation.StyleController = this.layoutControl;
            toolTipTitleCustomLocation.Text = "CSV location";
            toolTipItemCustomLocation.LeftIndent = 6;
            toolTipItemCustomLocation.Text = "Folder where CSV files are generated.";
            superToolTipCustomLocation.Items.Add(toolTipTitleCustomLocation);
            superToolTipCustomLocation.Items.Add(toolTipItemCustomLocation);
            this.txCustomLocation.SuperTip = superToolTipCustomLocation;
            this.txCustomLocation.TabIndex = 4;
            // ButtonClick fires for any button of the editor; since there is only one, every click
            // reaches Action_SaveLocation.
            this.txCustomLocation.ButtonClick += new ButtonPressedEventHandler(this.Action_SaveLocation);
            // 
            // ckReportUseDefaultDir
            // 
            this.ckReportUseDefaultDir.Location = new Point(12, 213);
            this.ckReportUseDefaultDir.Name = "ckReportUseDefaultDir";
            this.ckReportUseDefaultDir.Properties.Caption = "Use default directory for Excel reports";
            this.ckReportUseDefaultDir.Size = new Size(385, 19);
            this.ckReportUseDefaultDir.StyleController = this.layoutControl;
            // No SuperTip and no handler are set for this box.
            this.ckReportUseDefaultDir.TabIndex = 7;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = "Root";
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            // Every item must be in the root group to appear. Fourteen items are listed: seven
            // hold editors, three are labels and four are spacers.
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.lblTitle,
            this.itemCustomLocation,
            this.lblCsvSection,
            this.emptySpaceItem1,
            this.itemChannelFiles,
            this.itemUseDefaultLocation,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.itemReportUseDefaultDir,
            this.emptySpaceItem4,
            this.lblNote,
            this.itemUseCustomChannelFile,
            this.itemUseCustomCutListLocation,
            this.itemWriteSeparator});
            this.layoutControlGroupRoot.Location = new Point(0, 0);
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            // The items span 389 wide and end at y 298 (lblNote at 224 plus 74), which is 20 less
            // than the group's 409 by 318 in each direction.
            this.layoutControlGroupRoot.Size = new Size(409, 318);
            this.layoutControlGroupRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Text = "Root";
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AppearanceItemCaption.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // UseFont must be true for the bold 12-point font above to replace the default
            // appearance.
            this.lblTitle.AppearanceItemCaption.Options.UseFont = true;
            this.lblTitle.CustomizationFormText = "Output";
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(389, 23);
            this.lblTitle.Text = "Output";
            this.lblTitle.TextSize = new Size(190, 19);
            // 
            // itemCustomLocation
            // 
            this.itemCustomLocation.Control = this.txCustomLocation;
            this.itemCustomLocation.CustomizationFormText = "Folder:";
            // Rows from the top start at: title 0, section label 23, spacer 40, default-location
            // 50, channel 73, folder 97, custom channel file 121, cut list 144, separator 167,
            // spacer 190, report 201 and note 224. Each row begins where the one above ends.
            this.itemCustomLocation.Location = new Point(0, 97);
            this.itemCustomLocation.Name = "itemCustomLocation";
            this.itemCustomLocation.Size = new Size(389, 24);
            this.itemCustomLocation.Text = "Folder:";
            // CustomSize holds the caption column at the 53 width set below, the same as the
            // channel row, so both editors start at the same x.
            this.itemCustomLocation.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemCustomLocation.TextSize = new Size(53, 20);
            this.itemCustomLocation.TextToControlDistance = 5;
            // 
            // lblCsvSection
            // 
            this.lblCsvSection.CustomizationFormText = "CSV output";
            this.lblCsvSection.Location = new Point(44, 23);
            // MinSize and MaxSize share a height of 17, so with Custom constraints the section
            // label's row stays 17 high.
            this.lblCsvSection.MaxSize = new Size(0, 17);
            this.lblCsvSection.MinSize = new Size(190, 17);
            this.lblCsvSection.Name = "lblCsvSection";
            this.lblCsvSection.Size = new Size(345, 17);
            this.lblCsvSection.SizeConstraintsType = SizeConstraintsType.Custom;
            this.lblCsvSection.Text = "CSV output";
            this.lblCsvSection.TextSize = new Size(190, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            // A 44-wide spacer indents the section caption; 44 plus the label's 345 gives the full
            // 389.
            this.emptySpaceItem1.Location = new Point(0, 23);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(44, 17);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // itemChannelFiles
            // 
            this.itemChannelFiles.Control = this.cbxChannelFiles;
            this.itemChannelFiles.CustomizationFormText = "Channel:";
            this.itemChannelFiles.Location = new Point(0, 73);
            this.itemChannelFiles.Name = "itemChannelFiles";
            this.itemChannelFiles.Size = new Size(389, 24);
            this.itemChannelFiles.Text = "Channel:";
            this.itemChannelFiles.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemChannelFiles.TextSize = new Size(53, 13);
            this.itemChannelFiles.TextToControlDistance = 5;
            // 
            // itemUseDefaultLocation
            // 
            this.itemUseDefaultLocation.Control = this.ckUseDefaultLocation;
            this.itemUseDefaultLocation.CustomizationFormText = "itemUseDefaultLocation";
            this.itemUseDefaultLocation.Location = new Point(0, 50);
            this.itemUseDefaultLocation.Name = "itemUseDefaultLocation";
            this.itemUseDefaultLocation.Size = new Size(389, 23);
            this.itemUseDefaultLocation.Text = "itemUseDefaultLocation";
            this.itemUseDefaultLocation.TextSize = new Size(0, 0);
            this.itemUseDefaultLocation.TextToControlDistance = 0;
            this.itemUseDefaultLocation.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new Point(0, 40);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(389, 10);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            // This spacer and lblNote share the last row, both 74 high; 45 plus 344 gives 389.
            this.emptySpaceItem3.Location = new Point(0, 224);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new Size(45, 74);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // itemReportUseDefaultDir
            // 
            this.itemReportUseDefaultDir.Control = this.ckReportUseDefaultDir;
            this.itemReportUseDefaultDir.CustomizationFormText = "itemReportUseDefaultDir";
            this.itemReportUseDefaultDir.Location = new Point(0, 201);
            this.itemReportUseDefaultDir.Name = "itemReportUseDefaultDir";
            this.itemReportUseDefaultDir.Size = new Size(389, 23);
            this.itemReportUseDefaultDir.Text = "itemReportUseDefaultDir";
            this.itemReportUseDefaultDir.TextSize = new Size(0, 0);
            this.itemReportUseDefaultDir.TextToControlDistance = 0;
            this.itemReportUseDefaultDir.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new Point(0, 190);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new Size(389, 11);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // lblNote
            // 
            this.lblNote.AppearanceItemCaption.Options.UseTextOptions = true;
            // UseTextOptions must be on for the WordWrap setting to apply, which lets the note
            // wrap inside its 344-wide item.
            this.lblNote.AppearanceItemCaption.TextOptions.WordWrap = WordWrap.Wrap;
            // Both strings for the note come from the resource set, so the note wording is changed
            // there, not in this method.
            this.lblNote.CustomizationFormText = resources.GetString("lblNote.CustomizationFormText");
            this.lblNote.Location = new Point(45, 224);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(344, 74);
            this.lblNote.Text = resources.GetString("lblNote.Text");
            this.lblNote.TextAlignMode = TextAlignModeItem.CustomSize;
            this.lblNote.TextSize = new Size(50, 70);
            // 
            // itemUseCustomChannelFile
            // 
            this.itemUseCustomChannelFile.Control = this.ckUseCustomChannelFile;
            this.itemUseCustomChannelFile.CustomizationFormText = "itemUseCustomChannelFile";
            this.itemUseCustomChannelFile.Location = new Point(0, 121);
            this.itemUseCustomChannelFile.Name = "itemUseCustomChannelFile";
            this.itemUseCustomChannelFile.Size = new Size(389, 23);
            this.itemUseCustomChannelFile.Text = "itemUseCustomChannelFile";
            this.itemUseCustomChannelFile.TextSize = new Size(0, 0);
            this.itemUseCustomChannelFile.TextToControlDistance = 0;
            this.itemUseCustomChannelFile.TextVisible = false;
            // 
            // itemUseCustomCutListLocation
            // 
            this.itemUseCustomCutListLocation.Control = this.ckUseCustomCutListLocation;
            this.itemUseCustomCutListLocation.CustomizationFormText = "itemUseCustomCutListLocation";
            this.itemUseCustomCutListLocation.Location = new Point(0, 144);
            this.itemUseCustomCutListLocation.Name = "itemUseCustomCutListLocation";
            this.itemUseCustomCutListLocation.Size = new Size(389, 23);
            this.itemUseCustomCutListLocation.Text = "itemUseCustomCutListLocation";
            this.itemUseCustomCutListLocation.TextSize = new Size(0, 0);
            this.itemUseCustomCutListLocation.TextToControlDistance = 0;
            this.itemUseCustomCutListLocation.TextVisible = false;
            // 
            // itemWriteSeparator
            // 
            this.itemWriteSeparator.Control = this.ckWriteSeparator;
            this.itemWriteSeparator.CustomizationFormText = "itemWriteSeparator";
            this.itemWriteSeparator.Location = new Point(0, 167);
            this.itemWriteSeparator.Name = "itemWriteSeparator";
            this.itemWriteSeparator.Size = new Size(389, 23);
            this.itemWriteSeparator.Text = "itemWriteSeparator";
            this.itemWriteSeparator.TextSize = new Size(0, 0);
            this.itemWriteSeparator.TextToControlDistance = 0;
            this.itemWriteSeparator.TextVisible = false;
            // 
            // ucOuputcs
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // The layout control is the page's only direct child; every editor sits inside it.
            this.Controls.Add(this.layoutControl);
            this.Name = "ucOuputcs";
            this.Size = new Size(409, 318);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            // ResumeLayout(false) resumes layout without forcing an immediate pass.
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.ckWriteSeparator.Properties)).EndInit();
            ((ISupportInitialize)(this.ckUseCustomCutListLocation.Properties)).EndInit();
            ((ISupportInitialize)(this.ckUseCustomChannelFile.Properties)).EndInit();
            ((ISupportInitialize)(this.ckUseDefaultLocation.Properties)).EndInit();
            ((ISupportInitialize)(this.cbxChannelFiles.Properties)).EndInit();
            ((ISupportInitialize)(this.txCustomLocation.Properties)).EndInit();
            ((ISupportInitialize)(this.ckReportUseDefaultDir.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((ISupportInitialize)(this.lblTitle)).EndInit();
            ((ISupportInitialize)(this.itemCustomLocation)).EndInit();
            ((ISupportInitialize)(this.lblCsvSection)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.itemChannelFiles)).EndInit();
            ((ISupportInitialize)(this.itemUseDefaultLocation)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((ISupportInitialize)(this.itemReportUseDefaultDir)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((ISupportInitialize)(this.lblNote)).EndInit();
            ((ISupportInitialize)(this.itemUseCustomChannelFile)).EndInit();
            ((ISupportInitialize)(this.itemUseCustomCutListLocation)).EndInit();
            ((ISupportInitialize)(this.itemWriteSeparator)).EndInit();
            // The page's own layout resumes last, after every EndInit, so its first layout pass
            // sees the finished properties.
            this.ResumeLayout(false);
        }

        #endregion
    }
}

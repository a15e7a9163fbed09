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
    /// Application page: the options the library window reads when it loads (block previews,
    /// symbol loading, saved display settings), the GUID tag of created blocks and the address of
    /// the update feed.
    /// </summary>
    public class ucAppSettings : UserControl, ISettingsPage
    {
        #region Designer fields

        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private SimpleLabelItem lblTitle;
        private ComboBoxEdit cbxPreviewMode;
        private CheckEdit ckPreviewsAtLoad;
        private CheckEdit ckLoadSymbols;
        private CheckEdit ckSaveDisplayParams;
        private CheckEdit ckEquipGuid;
        private TextEdit txUpdateFeed;
        private LayoutControlItem itemPreviewMode;
        private LayoutControlItem itemPreviewsAtLoad;
        private LayoutControlItem itemLoadSymbols;
        private LayoutControlItem itemSaveDisplayParams;
        private LayoutControlItem itemEquipGuid;
        private LayoutControlItem itemUpdateFeed;
        private EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Class Constructors

        public ucAppSettings()
        {
            this.components = null;
            this.InitializeLayout();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Writes each control back under its key. The keys and stored forms must match what
        /// GetSettings reads and RestoreDefaults writes.
        /// </summary>
        public void SaveSettings()
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(35610), this.cbxPreviewMode.Text);
            // Stored as "1" or "0" rather than as a bool, because GetSettings parses it as a
            // number. "True" would read back as 0 and clear the box.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36620), this.ckPreviewsAtLoad.Checked ? "1" : "0");
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36668), this.ckLoadSymbols.Checked.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39774), this.ckSaveDisplayParams.Checked.ToString());
            // This key is a literal, not a string-table entry. GetSettings and RestoreDefaults use
            // the same text, so rename all three together.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "EquipGUIDCreation", this.ckEquipGuid.Checked.ToString());
            // The key comes from frmCheckForUpdates so this page and the updates window share one
            // setting.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, frmCheckForUpdates.UpdateFeedKey, this.txUpdateFeed.Text);
        }

        /// <summary>
        /// RestoreDefaults calls this again to refresh the controls. For that reason the list is
        /// cleared before it is refilled, so items are never added twice.
        /// </summary>
        public void GetSettings()
        {
            bool value;
            int mode;

            // The stored text is one of the list entries: 0 no previews, 1 all equipment,
            // 2 approved equipment only.
            this.cbxPreviewMode.Properties.Items.Clear();
            this.cbxPreviewMode.Properties.Items.Add("0");
            this.cbxPreviewMode.Properties.Items.Add("1");
            this.cbxPreviewMode.Properties.Items.Add("2");
            // The fallback comes from the string table and is the same value RestoreDefaults
            // writes.
            this.cbxPreviewMode.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(35610), ResourceLookup.StringTable.GetString(35652));

            // The window starts the preview worker for any number but 0; text that is not a
            // number counts as 0.
            int.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36620), ResourceLookup.StringTable.GetString(36662)), out mode);
            this.ckPreviewsAtLoad.Checked = mode != 0;

            // Text that does not parse leaves value false and clears the box. Only the GUID option
            // below falls back to true.
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36668), true.ToString()), out value);
            this.ckLoadSymbols.Checked = value;
            // bool.TrueString and true.ToString() both give "True".
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39774), bool.TrueString), out value);
            this.ckSaveDisplayParams.Checked = value;
            // CreateBlock writes the GUID tag unless the text parses as false.
            if (!bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, "EquipGUIDCreation", "True"), out value))
            {
                value = true;
            }
            this.ckEquipGuid.Checked = value;
            // Empty when no feed has been set.
            this.txUpdateFeed.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, frmCheckForUpdates.UpdateFeedKey, string.Empty);
        }

        /// <summary>
        /// Writes the same defaults GetSettings falls back on, then reloads the controls. Keep the
        /// two lists in step, or a restored page and a first run would differ.
        /// </summary>
        public void RestoreDefaults()
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(35610), ResourceLookup.StringTable.GetString(35652));
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36620), ResourceLookup.StringTable.GetString(36662));
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36668), true.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39774), bool.TrueString);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "EquipGUIDCreation", "True");
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, frmCheckForUpdates.UpdateFeedKey, string.Empty);
            // Any unsaved edits on the page are replaced by the stored values.
            GetSettings();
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
            this.cbxPreviewMode = new ComboBoxEdit();
            this.ckPreviewsAtLoad = new CheckEdit();
            this.ckLoadSymbols = new CheckEdit();
            this.ckSaveDisplayParams = new CheckEdit();
            this.ckEquipGuid = new CheckEdit();
            this.txUpdateFeed = new TextEdit();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.lblTitle = new SimpleLabelItem();
            this.itemPreviewMode = new LayoutControlItem();
            this.itemPreviewsAtLoad = new LayoutControlItem();
            this.itemLoadSymbols = new LayoutControlItem();
            this.itemSaveDisplayParams = new LayoutControlItem();
            this.itemEquipGuid = new LayoutControlItem();
            this.itemUpdateFeed = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            // BeginInit and the two SuspendLayout calls hold layout while the items are added.
            // EndInit and the ResumeLayout calls at the end release it.
            this.layoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.cbxPreviewMode);
            // The editors go into the layout control, not the user control, so the layout items
            // can place them.
            this.layoutControl.Controls.Add(this.ckPreviewsAtLoad);
            this.layoutControl.Controls.Add(this.ckLoadSymbols);
            this.layoutControl.Controls.Add(this.ckSaveDisplayParams);
            this.layoutControl.Controls.Add(this.ckEquipGuid);
            this.layoutControl.Controls.Add(this.txUpdateFeed);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            // Root must be the group whose Items are filled below.
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new Size(409, 318);
            this.layoutControl.TabIndex = 0;
            // 
            // editors
            // 
            this.cbxPreviewMode.Location = new Point(222, 35);
            this.cbxPreviewMode.Name = "cbxPreviewMode";
            this.cbxPreviewMode.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            // The user can only pick one of the three entries, not type other text.
            this.cbxPreviewMode.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbxPreviewMode.Size = new Size(175, 20);
            this.cbxPreviewMode.StyleController = this.layoutControl;
            this.cbxPreviewMode.TabIndex = 1;
            // The check boxes run from X 12 across the full 385 width. Each sits 23 below the
            // last, matching its layout item.
            this.ckPreviewsAtLoad.Location = new Point(12, 59);
            this.ckPreviewsAtLoad.Name = "ckPreviewsAtLoad";
            this.ckPreviewsAtLoad.Properties.Caption = "Build block previews when the library opens";
            this.ckPreviewsAtLoad.Size = new Size(385, 19);
            this.ckPreviewsAtLoad.StyleController = this.layoutControl;
            this.ckPreviewsAtLoad.TabIndex = 2;
            this.ckLoadSymbols.Location = new Point(12, 82);
            this.ckLoadSymbols.Name = "ckLoadSymbols";
            this.ckLoadSymbols.Properties.Caption = "Load the symbol library when the library opens";
            this.ckLoadSymbols.Size = new Size(385, 19);
            this.ckLoadSymbols.StyleController = this.layoutControl;
            this.ckLoadSymbols.TabIndex = 3;
            this.ckSaveDisplayParams.Location = new Point(12, 105);
            this.ckSaveDisplayParams.Name = "ckSaveDisplayParams";
            this.ckSaveDisplayParams.Properties.Caption = "Remember the last display settings";
            this.ckSaveDisplayParams.Size = new Size(385, 19);
            this.ckSaveDisplayParams.StyleController = this.layoutControl;
            this.ckSaveDisplayParams.TabIndex = 4;
            this.ckEquipGuid.Location = new Point(12, 128);
            this.ckEquipGuid.Name = "ckEquipGuid";
            this.ckEquipGuid.Properties.Caption = "Write a unique ID attribute into created blocks";
            this.ckEquipGuid.Size = new Size(385, 19);
            this.ckEquipGuid.StyleController = this.layoutControl;
            this.ckEquipGuid.TabIndex = 5;
            // The editor's X follows the caption: 12 + 205 caption width + 5 gap = 222. Then 222 +
            // 175 width = 397, the same right edge as the check boxes (12 + 385).
            this.txUpdateFeed.Location = new Point(222, 151);
            this.txUpdateFeed.Name = "txUpdateFeed";
            this.txUpdateFeed.Size = new Size(175, 20);
            this.txUpdateFeed.StyleController = this.layoutControl;
            this.txUpdateFeed.TabIndex = 6;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            // No border is drawn, but the indents are kept, which is why the 389-wide items sit in
            // a 409-wide group.
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.lblTitle,
            this.itemPreviewMode,
            this.itemPreviewsAtLoad,
            this.itemLoadSymbols,
            this.itemSaveDisplayParams,
            this.itemEquipGuid,
            this.itemUpdateFeed,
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
            // The bold title font applies only because UseFont is set.
            this.lblTitle.AppearanceItemCaption.Options.UseFont = true;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(389, 23);
            this.lblTitle.Text = "Application";
            this.lblTitle.TextSize = new Size(190, 19);
            // 
            // layout items, stacked below the title
            // 
            this.itemPreviewMode.Control = this.cbxPreviewMode;
            // The items stack with no gap, each Y being the last Y plus its height: 23, 47, 70,
            // 93, 116, 139, then 163 for the empty space.
            this.itemPreviewMode.Location = new Point(0, 23);
            this.itemPreviewMode.Name = "itemPreviewMode";
            this.itemPreviewMode.Size = new Size(389, 24);
            this.itemPreviewMode.Text = "Previews (0 none, 1 all, 2 approved):";
            // CustomSize holds the caption at the fixed 205 width, so both captioned editors line
            // up at the same X.
            this.itemPreviewMode.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemPreviewMode.TextSize = new Size(205, 20);
            this.itemPreviewMode.TextToControlDistance = 5;
            this.itemPreviewsAtLoad.Control = this.ckPreviewsAtLoad;
            this.itemPreviewsAtLoad.Location = new Point(0, 47);
            this.itemPreviewsAtLoad.Name = "itemPreviewsAtLoad";
            this.itemPreviewsAtLoad.Size = new Size(389, 23);
            // The check box shows its own caption, so the layout item hides its text.
            this.itemPreviewsAtLoad.TextVisible = false;
            this.itemLoadSymbols.Control = this.ckLoadSymbols;
            this.itemLoadSymbols.Location = new Point(0, 70);
            this.itemLoadSymbols.Name = "itemLoadSymbols";
            this.itemLoadSymbols.Size = new Size(389, 23);
            this.itemLoadSymbols.TextVisible = false;
            this.itemSaveDisplayParams.Control = this.ckSaveDisplayParams;
            this.itemSaveDisplayParams.Location = new Point(0, 93);
            this.itemSaveDisplayParams.Name = "itemSaveDisplayParams";
            this.itemSaveDisplayParams.Size = new Size(389, 23);
            this.itemSaveDisplayParams.TextVisible = false;
            this.itemEquipGuid.Control = this.ckEquipGuid;
            this.itemEquipGuid.Location = new Point(0, 116);
            this.itemEquipGuid.Name = "itemEquipGuid";
            this.itemEquipGuid.Size = new Size(389, 23);
            this.itemEquipGuid.TextVisible = false;
            this.itemUpdateFeed.Control = this.txUpdateFeed;
            this.itemUpdateFeed.Location = new Point(0, 139);
            this.itemUpdateFeed.Name = "itemUpdateFeed";
            this.itemUpdateFeed.Size = new Size(389, 24);
            this.itemUpdateFeed.Text = "Update feed address:";
            this.itemUpdateFeed.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemUpdateFeed.TextSize = new Size(205, 20);
            this.itemUpdateFeed.TextToControlDistance = 5;
            // Fills the rest of the height, 163 + 135 = 298, so the items above stay packed at the
            // top.
            this.emptySpaceItem1.Location = new Point(0, 163);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(389, 135);
            // 
            // ucAppSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            // Scales with the system font against the 6 by 13 base the sizes were laid out for.
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ucAppSettings";
            this.Size = new Size(409, 318);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            // EndInit comes before the layout resumes, so the layout runs with every item in
            // place.
            this.layoutControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

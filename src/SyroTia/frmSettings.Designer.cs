namespace SyroTia
{
    public partial class frmSettings
    {
        public DevExpress.XtraNavBar.NavBarItem RegisterSettingsPanel(System.Windows.Forms.UserControl uc, System.Drawing.Image iconImage, string buttonName, string buttonCategory)
        {
            DevExpress.XtraNavBar.NavBarGroup group;

            DevExpress.XtraNavBar.NavBarItemLink link;

            ISettingsPage op;

            DevExpress.XtraNavBar.NavBarItem item;
            group = navBar.Groups[buttonCategory];
            if (group == null)
            {
                group = navBar.Groups.Add(new DevExpress.XtraNavBar.NavBarGroup(buttonCategory));
                group.Name = buttonCategory;
                group.Expanded = true;
            }
            link = group.AddItem();
            link.Item.Caption = buttonName;
            link.Item.Name = buttonName;
            link.Item.SmallImage = iconImage;
            link.Item.Tag = uc;

            if (link.Item.Tag is ISettingsPage)
            {
                op = ((ISettingsPage)(link.Item.Tag));
                op.GetSettings();
            }
            item = link.Item;
            return item;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btnRestoreDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.navBarLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.contentPanelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnSaveLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnCloseLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnRestoreDefaultsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanelLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestoreDefaultsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.btnRestoreDefaults);
            this.layoutControl.Controls.Add(this.btnClose);
            this.layoutControl.Controls.Add(this.btnSave);
            this.layoutControl.Controls.Add(this.contentPanel);
            this.layoutControl.Controls.Add(this.navBar);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(697, 387);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.Location = new System.Drawing.Point(593, 353);
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Size = new System.Drawing.Size(92, 22);
            this.btnRestoreDefaults.StyleController = this.layoutControl;
            this.btnRestoreDefaults.TabIndex = 8;
            this.btnRestoreDefaults.Text = "Set as Default";
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(490, 353);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 22);
            this.btnClose.StyleController = this.layoutControl;
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Cancel";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(404, 353);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 22);
            this.btnSave.StyleController = this.layoutControl;
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // contentPanel
            // 
            this.contentPanel.Location = new System.Drawing.Point(163, 12);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(522, 337);
            this.contentPanel.TabIndex = 5;
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = null;
            this.navBar.ContentButtonHint = null;
            this.navBar.Location = new System.Drawing.Point(12, 12);
            this.navBar.Name = "navBar";
            this.navBar.OptionsNavPane.ExpandedWidth = 147;
            this.navBar.Size = new System.Drawing.Size(147, 337);
            this.navBar.TabIndex = 4;
            this.navBar.Text = "navBarControl1";
            // 
            // layoutRoot
            // 
            this.layoutRoot.CustomizationFormText = "Root";
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.navBarLayoutItem,
                this.contentPanelLayoutItem,
                this.btnSaveLayoutItem,
                this.btnCloseLayoutItem,
                this.btnRestoreDefaultsLayoutItem,
                this.emptySpaceItem3,
                this.emptySpaceItem2,
                this.emptySpaceItem1});
            this.layoutRoot.Location = new System.Drawing.Point(0, 0);
            this.layoutRoot.Name = "layoutRoot";
            this.layoutRoot.Size = new System.Drawing.Size(697, 387);
            this.layoutRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Text = "Root";
            this.layoutRoot.TextVisible = false;
            // 
            // navBarLayoutItem
            // 
            this.navBarLayoutItem.Control = this.navBar;
            this.navBarLayoutItem.CustomizationFormText = "nb_item";
            this.navBarLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.navBarLayoutItem.Name = "navBarLayoutItem";
            this.navBarLayoutItem.Size = new System.Drawing.Size(151, 341);
            this.navBarLayoutItem.Text = "nb_item";
            this.navBarLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.navBarLayoutItem.TextToControlDistance = 0;
            this.navBarLayoutItem.TextVisible = false;
            // 
            // contentPanelLayoutItem
            // 
            this.contentPanelLayoutItem.Control = this.contentPanel;
            this.contentPanelLayoutItem.CustomizationFormText = "Content";
            this.contentPanelLayoutItem.Location = new System.Drawing.Point(151, 0);
            this.contentPanelLayoutItem.Name = "contentPanelLayoutItem";
            this.contentPanelLayoutItem.Size = new System.Drawing.Size(526, 341);
            this.contentPanelLayoutItem.Text = "Content";
            this.contentPanelLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.contentPanelLayoutItem.TextToControlDistance = 0;
            this.contentPanelLayoutItem.TextVisible = false;
            // 
            // btnSaveLayoutItem
            // 
            this.btnSaveLayoutItem.Control = this.btnSave;
            this.btnSaveLayoutItem.CustomizationFormText = "Apply";
            this.btnSaveLayoutItem.Location = new System.Drawing.Point(392, 341);
            this.btnSaveLayoutItem.Name = "btnSaveLayoutItem";
            this.btnSaveLayoutItem.Size = new System.Drawing.Size(76, 26);
            this.btnSaveLayoutItem.Text = "Apply";
            this.btnSaveLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.btnSaveLayoutItem.TextToControlDistance = 0;
            this.btnSaveLayoutItem.TextVisible = false;
            // 
            // btnCloseLayoutItem
            // 
            this.btnCloseLayoutItem.Control = this.btnClose;
            this.btnCloseLayoutItem.CustomizationFormText = "Save";
            this.btnCloseLayoutItem.Location = new System.Drawing.Point(478, 341);
            this.btnCloseLayoutItem.Name = "btnCloseLayoutItem";
            this.btnCloseLayoutItem.Size = new System.Drawing.Size(74, 26);
            this.btnCloseLayoutItem.Text = "Save";
            this.btnCloseLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.btnCloseLayoutItem.TextToControlDistance = 0;
            this.btnCloseLayoutItem.TextVisible = false;
            // 
            // btnRestoreDefaultsLayoutItem
            // 
            this.btnRestoreDefaultsLayoutItem.Control = this.btnRestoreDefaults;
            this.btnRestoreDefaultsLayoutItem.CustomizationFormText = "Set as Default";
            this.btnRestoreDefaultsLayoutItem.Location = new System.Drawing.Point(581, 341);
            this.btnRestoreDefaultsLayoutItem.Name = "btnRestoreDefaultsLayoutItem";
            this.btnRestoreDefaultsLayoutItem.Size = new System.Drawing.Size(96, 26);
            this.btnRestoreDefaultsLayoutItem.Text = "Set as Default";
            this.btnRestoreDefaultsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.btnRestoreDefaultsLayoutItem.TextToControlDistance = 0;
            this.btnRestoreDefaultsLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 341);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(392, 26);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(552, 341);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(29, 26);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(468, 341);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // frmPreference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 387);
            this.Controls.Add(this.layoutControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreference";
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanelLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestoreDefaultsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl;

        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;

        private DevExpress.XtraNavBar.NavBarControl navBar;

        private DevExpress.XtraLayout.LayoutControlItem navBarLayoutItem;

        private DevExpress.XtraEditors.PanelControl contentPanel;

        private DevExpress.XtraLayout.LayoutControlItem contentPanelLayoutItem;

        private DevExpress.XtraEditors.SimpleButton btnRestoreDefaults;

        private DevExpress.XtraEditors.SimpleButton btnClose;

        private DevExpress.XtraEditors.SimpleButton btnSave;

        private DevExpress.XtraLayout.LayoutControlItem btnSaveLayoutItem;

        private DevExpress.XtraLayout.LayoutControlItem btnCloseLayoutItem;

        private DevExpress.XtraLayout.LayoutControlItem btnRestoreDefaultsLayoutItem;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        private AldaVio.Workspace workspace;

        private System.Collections.Generic.List<System.Windows.Forms.UserControl> settingsPanels;
    }
}

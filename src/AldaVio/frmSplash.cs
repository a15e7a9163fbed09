using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using App.Support;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;


namespace AldaVio
{
    public class frmSplash : XtraForm
    {
        private Workspace _appWorkspace;

        private IContainer components;

        private PictureBox pictureBox1;

        internal DevExpress.Utils.ImageCollection imageCollection;

        private LayoutControl layoutControl1;

        private LayoutControlGroup layoutControlGroup1;

        private LayoutControlItem panelControl1Item;

        private LayoutControlItem progressBarControlItem;

        private EmptySpaceItem emptySpaceItem2;

        private SimpleLabelItem lblMessage;

        private SimpleLabelItem lblWorkMode;

        private SimpleLabelItem lblVersion;

        private SimpleLabelItem lblCopyright;

        internal ProgressBarControl progressBar;

        internal SimpleLabelItem messageLabelItem;

        private DefaultLookAndFeel defaultLookAndFeel1;

        public frmSplash(Workspace workspace)
        {
            InitializeComponent();
            // The workspace must be non-null before UpdateModeLabel or ShowMessage runs, since
            // both read its AppMode.
            _appWorkspace = workspace;
        }

        internal void SetProgress(string message, int value)
        {
            lblMessage.Text = message;
            // Update repaints the label at once, without waiting for the message loop to process
            // paint messages.
            lblMessage.Update();
            progressBar.EditValue = value;
            progressBar.Update();
        }

        internal void UpdateModeLabel()
        {
            lblWorkMode.Text = _appWorkspace.AppMode.ToString();
            lblWorkMode.Update();
        }

        private void frmSplash_Load(object sender, EventArgs e)
        {
            // The version text is a resource format string filled with the label's designer text
            // and Application.ProductVersion.
            lblVersion.Text = string.Format(ResourceLookup.StringTable.GetString(29264), StubHelpers.Echo(lblVersion.Text.ToString()), Application.ProductVersion);
            lblCopyright.Text = !string.IsNullOrEmpty(AssemblyCopyright) ? AssemblyCopyright : StubHelpers.Echo(lblCopyright.Text);
            lblMessage.Text = StubHelpers.Echo(ResourceLookup.StringTable.GetString(29282));
            Application.DoEvents();
        }

        internal void ShowMessage(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                messageLabelItem.Text = string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(29378)), message);
            }
            else
            {
                messageLabelItem.Text = StubHelpers.Echo(ResourceLookup.StringTable.GetString(29336));
            }
            // Refreshing the mode label here keeps it current whenever the message line changes.
            UpdateModeLabel();
        }

        internal void ResetProgress()
        {
            // The bar is filled to its maximum before the form is disposed.
            progressBar.EditValue = progressBar.Properties.Maximum;
            progressBar.Refresh();
            Dispose(true);
            // DoEvents lets pending window messages run after disposal.
            Application.DoEvents();
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                string copyright;
                // Only the first attribute is read; with none, an empty string is returned, which
                // frmSplash_Load treats as absent.
                if (customAttributes.Length != 0)
                {
                    copyright = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
                }
                else
                {
                    copyright = "";
                }
                return copyright;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns imageCollection and defaultLookAndFeel1, which are created with it
            // as their container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
            pictureBox1 = new System.Windows.Forms.PictureBox();
            progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            panelControl1Item = new DevExpress.XtraLayout.LayoutControlItem();
            progressBarControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            lblMessage = new DevExpress.XtraLayout.SimpleLabelItem();
            lblWorkMode = new DevExpress.XtraLayout.SimpleLabelItem();
            messageLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            lblCopyright = new DevExpress.XtraLayout.SimpleLabelItem();
            lblVersion = new DevExpress.XtraLayout.SimpleLabelItem();
            imageCollection = new DevExpress.Utils.ImageCollection(components);
            defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1Item).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBarControlItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblMessage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblWorkMode).BeginInit();
            ((System.ComponentModel.ISupportInitialize)messageLabelItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblCopyright).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblVersion).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = SyroTia.Properties.Resources.shhhhlogo;
            resources.ApplyResources(pictureBox1, ResourceLookup.StringTable.GetString(29398));
            pictureBox1.Name = ResourceLookup.StringTable.GetString(29424);
            pictureBox1.TabStop = false;
            // 
            // progressBar
            // 
            resources.ApplyResources(progressBar, ResourceLookup.StringTable.GetString(29450));
            progressBar.MaximumSize = new System.Drawing.Size(0, 9);
            progressBar.Name = ResourceLookup.StringTable.GetString(29460);
            progressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            progressBar.StyleController = layoutControl1;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(pictureBox1);
            layoutControl1.Controls.Add(progressBar);
            resources.ApplyResources(layoutControl1, ResourceLookup.StringTable.GetString(29470));
            layoutControl1.Name = ResourceLookup.StringTable.GetString(29502);
            layoutControl1.Root = layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(layoutControlGroup1, ResourceLookup.StringTable.GetString(29534));
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[8]
            {
                panelControl1Item,
                progressBarControlItem,
                lblMessage,
                lblWorkMode,
                messageLabelItem,
                emptySpaceItem2,
                lblCopyright,
                lblVersion
            });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = ResourceLookup.StringTable.GetString(29576);
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlGroup1.Size = new System.Drawing.Size(469, 497);
            layoutControlGroup1.TextVisible = false;
            // 
            // panelControl1Item
            // 
            panelControl1Item.Control = pictureBox1;
            resources.ApplyResources(panelControl1Item, ResourceLookup.StringTable.GetString(29588));
            panelControl1Item.Location = new System.Drawing.Point(0, 0);
            panelControl1Item.Name = ResourceLookup.StringTable.GetString(29628);
            panelControl1Item.Size = new System.Drawing.Size(457, 385);
            panelControl1Item.TextSize = new System.Drawing.Size(0, 0);
            panelControl1Item.TextToControlDistance = 0;
            panelControl1Item.TextVisible = false;
            // 
            // progressBarControlItem
            // 
            progressBarControlItem.Control = progressBar;
            resources.ApplyResources(progressBarControlItem, ResourceLookup.StringTable.GetString(29668));
            progressBarControlItem.Location = new System.Drawing.Point(0, 446);
            progressBarControlItem.MaxSize = new System.Drawing.Size(0, 22);
            progressBarControlItem.MinSize = new System.Drawing.Size(54, 13);
            progressBarControlItem.Name = ResourceLookup.StringTable.GetString(29708);
            progressBarControlItem.Size = new System.Drawing.Size(457, 22);
            progressBarControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            progressBarControlItem.TextSize = new System.Drawing.Size(0, 0);
            progressBarControlItem.TextToControlDistance = 0;
            progressBarControlItem.TextVisible = false;
            // 
            // lblMessage
            // 
            resources.ApplyResources(lblMessage, ResourceLookup.StringTable.GetString(29748));
            lblMessage.Location = new System.Drawing.Point(0, 385);
            lblMessage.MaxSize = new System.Drawing.Size(0, 24);
            lblMessage.MinSize = new System.Drawing.Size(54, 24);
            lblMessage.Name = ResourceLookup.StringTable.GetString(29766);
            lblMessage.Size = new System.Drawing.Size(297, 27);
            lblMessage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lblMessage.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            lblMessage.TextSize = new System.Drawing.Size(50, 20);
            // 
            // lblWorkMode
            // 
            lblWorkMode.AppearanceItemCaption.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(29784), 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            lblWorkMode.AppearanceItemCaption.Options.UseFont = true;
            lblWorkMode.AppearanceItemCaption.Options.UseTextOptions = true;
            lblWorkMode.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(lblWorkMode, ResourceLookup.StringTable.GetString(29800));
            lblWorkMode.Location = new System.Drawing.Point(297, 385);
            lblWorkMode.Name = ResourceLookup.StringTable.GetString(29818);
            lblWorkMode.Size = new System.Drawing.Size(148, 27);
            lblWorkMode.TextSize = new System.Drawing.Size(24, 23);
            // 
            // messageLabelItem
            // 
            resources.ApplyResources(messageLabelItem, ResourceLookup.StringTable.GetString(29836));
            messageLabelItem.Location = new System.Drawing.Point(0, 412);
            messageLabelItem.MaxSize = new System.Drawing.Size(0, 17);
            messageLabelItem.MinSize = new System.Drawing.Size(79, 17);
            messageLabelItem.Name = ResourceLookup.StringTable.GetString(29850);
            messageLabelItem.Size = new System.Drawing.Size(457, 17);
            messageLabelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            messageLabelItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            messageLabelItem.TextSize = new System.Drawing.Size(50, 20);
            // 
            // emptySpaceItem2
            // 
            resources.ApplyResources(emptySpaceItem2, ResourceLookup.StringTable.GetString(29864));
            emptySpaceItem2.Location = new System.Drawing.Point(445, 385);
            emptySpaceItem2.Name = ResourceLookup.StringTable.GetString(29898);
            emptySpaceItem2.Size = new System.Drawing.Size(12, 27);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lblCopyright
            // 
            lblCopyright.AppearanceItemCaption.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(29932), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            lblCopyright.AppearanceItemCaption.Options.UseFont = true;
            resources.ApplyResources(lblCopyright, ResourceLookup.StringTable.GetString(29948));
            lblCopyright.Location = new System.Drawing.Point(0, 468);
            lblCopyright.MaxSize = new System.Drawing.Size(0, 17);
            lblCopyright.MinSize = new System.Drawing.Size(234, 17);
            lblCopyright.Name = ResourceLookup.StringTable.GetString(29976);
            lblCopyright.Size = new System.Drawing.Size(457, 17);
            lblCopyright.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lblCopyright.Tag = "";
            lblCopyright.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            lblCopyright.TextSize = new System.Drawing.Size(267, 13);
            // 
            // lblVersion
            // 
            resources.ApplyResources(lblVersion, ResourceLookup.StringTable.GetString(30004));
            lblVersion.Location = new System.Drawing.Point(0, 429);
            lblVersion.MaxSize = new System.Drawing.Size(0, 17);
            lblVersion.MinSize = new System.Drawing.Size(79, 17);
            lblVersion.Name = ResourceLookup.StringTable.GetString(30020);
            lblVersion.Size = new System.Drawing.Size(457, 17);
            lblVersion.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lblVersion.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            lblVersion.TextSize = new System.Drawing.Size(50, 20);
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceLookup.StringTable.GetString(30036));
            // 
            // frmSplash
            // 
            resources.ApplyResources(this, ResourceLookup.StringTable.GetString(30096));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(layoutControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ResourceLookup.StringTable.GetString(30110);
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new System.EventHandler(frmSplash_Load);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1Item).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBarControlItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblMessage).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblWorkMode).EndInit();
            ((System.ComponentModel.ISupportInitialize)messageLabelItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblCopyright).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblVersion).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
            ResumeLayout(false);
        }
    }
}

#pragma warning disable 1591

namespace SyroTia
{
    partial class ucSupportPaths
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSupportPaths));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.titleLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.descriptionLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.pathConductorEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.conductorLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pathGeneralWireEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.pathPipeEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.pathDuctEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.ductLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pipeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.generalWireLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.generalWireNoteItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathConductorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conductorLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathGeneralWireEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathPipeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pathDuctEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ductLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pipeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalWireLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalWireNoteItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.pathConductorEdit);
            this.layoutControl1.Controls.Add(this.pathGeneralWireEdit);
            this.layoutControl1.Controls.Add(this.pathPipeEdit);
            this.layoutControl1.Controls.Add(pathDuctEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(626, 287);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.titleLabelItem,
            this.descriptionLabelItem,
            this.conductorLayoutItem,
            this.ductLayoutItem,
            this.pipeLayoutItem,
            this.generalWireLayoutItem,
            this.emptySpaceItem1,
            this.generalWireNoteItem,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(626, 287);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // titleLabelItem
            // 
            this.titleLabelItem.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabelItem.AppearanceItemCaption.Options.UseFont = true;
            this.titleLabelItem.CustomizationFormText = "layoutControlItem1";
            this.titleLabelItem.Location = new System.Drawing.Point(0, 0);
            this.titleLabelItem.Name = "layoutControlItem1";
            this.titleLabelItem.Size = new System.Drawing.Size(606, 23);
            this.titleLabelItem.Text = "Symbol Support Paths";
            this.titleLabelItem.TextSize = new System.Drawing.Size(140, 19);
            // 
            // descriptionLabelItem
            // 
            this.descriptionLabelItem.CustomizationFormText = "This tool can be used to add, change or remove paths where the tool can look f" +
                "or symbols to use within the individual wire types. Each setting also sets up a " +
                "sub folder that can be used to contain components for that specific wire type.";
            this.descriptionLabelItem.Location = new System.Drawing.Point(29, 23);
            this.descriptionLabelItem.Name = "layoutControlItem2";
            this.descriptionLabelItem.Size = new System.Drawing.Size(577, 17);
            this.descriptionLabelItem.Text = "This tool can be used to add, change or remove paths where the tool can look for " +
                "symbols to use within the individual wire types. Each setting also sets up a sub" +
                " folder that can be used to contain components for that specific wire type.";
            this.descriptionLabelItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.descriptionLabelItem.TextSize = new System.Drawing.Size(151, 13);
            // 
            // pathConductorEdit
            // 
            this.pathConductorEdit.Location = new System.Drawing.Point(156, 52);
            this.pathConductorEdit.Name = "pathConductorEdit";
            this.pathConductorEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.pathConductorEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.pathConductorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pathConductorEdit.Size = new System.Drawing.Size(458, 20);
            this.pathConductorEdit.StyleController = this.layoutControl1;
            this.pathConductorEdit.TabIndex = 4;
            this.pathConductorEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonClick);
            // 
            // conductorLayoutItem
            // 
            this.conductorLayoutItem.Control = this.pathConductorEdit;
            this.conductorLayoutItem.CustomizationFormText = "Conductor Settings";
            this.conductorLayoutItem.Location = new System.Drawing.Point(0, 40);
            this.conductorLayoutItem.Name = "layoutControlItem2";
            this.conductorLayoutItem.Size = new System.Drawing.Size(606, 24);
            this.conductorLayoutItem.Text = "Conductor Settings";
            this.conductorLayoutItem.TextSize = new System.Drawing.Size(140, 13);
            // 
            // pathGeneralWireEdit
            // 
            this.pathGeneralWireEdit.Location = new System.Drawing.Point(156, 124);
            this.pathGeneralWireEdit.Name = "pathGeneralWireEdit";
            this.pathGeneralWireEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.pathGeneralWireEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.pathGeneralWireEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pathGeneralWireEdit.Size = new System.Drawing.Size(458, 20);
            this.pathGeneralWireEdit.StyleController = this.layoutControl1;
            this.pathGeneralWireEdit.TabIndex = 7;
            this.pathGeneralWireEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonClick);
            // 
            // pathPipeEdit
            // 
            this.pathPipeEdit.Location = new System.Drawing.Point(156, 100);
            this.pathPipeEdit.Name = "pathPipeEdit";
            this.pathPipeEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.pathPipeEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.pathPipeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pathPipeEdit.Size = new System.Drawing.Size(458, 20);
            this.pathPipeEdit.StyleController = this.layoutControl1;
            this.pathPipeEdit.TabIndex = 6;
            this.pathPipeEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonClick);
            // 
            // pathDuctEdit
            // 
            this.pathDuctEdit.Location = new System.Drawing.Point(156, 76);
            this.pathDuctEdit.Name = "pathDuctEdit";
            this.pathDuctEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.pathDuctEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.pathDuctEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pathDuctEdit.Size = new System.Drawing.Size(458, 20);
            this.pathDuctEdit.StyleController = this.layoutControl1;
            this.pathDuctEdit.TabIndex = 5;
            this.pathDuctEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonClick);
            // 
            // ductLayoutItem
            // 
            this.ductLayoutItem.Control = pathDuctEdit;
            this.ductLayoutItem.CustomizationFormText = "Duct";
            this.ductLayoutItem.Location = new System.Drawing.Point(0, 64);
            this.ductLayoutItem.Name = "layoutControlItem4";
            this.ductLayoutItem.Size = new System.Drawing.Size(606, 24);
            this.ductLayoutItem.Text = "Duct";
            this.ductLayoutItem.TextSize = new System.Drawing.Size(140, 13);
            // 
            // pipeLayoutItem
            // 
            this.pipeLayoutItem.Control = this.pathPipeEdit;
            this.pipeLayoutItem.CustomizationFormText = "Pipe";
            this.pipeLayoutItem.Location = new System.Drawing.Point(0, 88);
            this.pipeLayoutItem.Name = "layoutControlItem5";
            this.pipeLayoutItem.Size = new System.Drawing.Size(606, 24);
            this.pipeLayoutItem.Text = "Pipe";
            this.pipeLayoutItem.TextSize = new System.Drawing.Size(140, 13);
            // 
            // generalWireLayoutItem
            // 
            this.generalWireLayoutItem.Control = this.pathGeneralWireEdit;
            this.generalWireLayoutItem.CustomizationFormText = "General";
            this.generalWireLayoutItem.Location = new System.Drawing.Point(0, 112);
            this.generalWireLayoutItem.Name = "layoutControlItem3";
            this.generalWireLayoutItem.Size = new System.Drawing.Size(606, 24);
            this.generalWireLayoutItem.Text = "General Wire";
            this.generalWireLayoutItem.TextSize = new System.Drawing.Size(140, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 23);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(29, 17);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // generalWireNoteItem
            // 
            this.generalWireNoteItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.generalWireNoteItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.generalWireNoteItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.generalWireNoteItem.CustomizationFormText = "layoutControlItem3";
            this.generalWireNoteItem.Location = new System.Drawing.Point(39, 136);
            this.generalWireNoteItem.Name = "layoutControlItem3";
            this.generalWireNoteItem.Size = new System.Drawing.Size(567, 131);
            this.generalWireNoteItem.Text = "This location is where you put the general wire files that can be turned into wir" +
                "e types. This location needs to have full control by the user so that the tool c" +
                "an overwrite the files as the wire type files are changed.";
            this.generalWireNoteItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.generalWireNoteItem.TextSize = new System.Drawing.Size(50, 20);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 136);
            this.emptySpaceItem2.Name = "emptySpaceItem1";
            this.emptySpaceItem2.Size = new System.Drawing.Size(39, 131);
            this.emptySpaceItem2.Text = "emptySpaceItem1";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ucSupportPaths
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ucSupportPaths";
            this.Size = new System.Drawing.Size(626, 287);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathConductorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conductorLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathGeneralWireEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathPipeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pathDuctEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ductLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pipeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalWireLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalWireNoteItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.SimpleLabelItem titleLabelItem;
        private DevExpress.XtraLayout.SimpleLabelItem descriptionLabelItem;
        private DevExpress.XtraEditors.ButtonEdit pathConductorEdit;
        private DevExpress.XtraLayout.LayoutControlItem conductorLayoutItem;
        private DevExpress.XtraEditors.ButtonEdit pathGeneralWireEdit;
        private DevExpress.XtraEditors.ButtonEdit pathPipeEdit;
        private DevExpress.XtraEditors.ButtonEdit pathDuctEdit;
        private DevExpress.XtraLayout.LayoutControlItem ductLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem pipeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem generalWireLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.SimpleLabelItem generalWireNoteItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

    }
}
#pragma warning restore 1591

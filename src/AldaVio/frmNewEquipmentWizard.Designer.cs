using System;
using System.Windows.Forms;
using AldaVio.CustomDXValidationRules;

namespace AldaVio
{
    public partial class frmNewEquipmentWizard
    {
        /// <summary>
        /// Starts the wizard on a new equipment of its own key; on Finish it is saved and, when the
        /// owner is the library window, the library moves to it.
        /// </summary>
        public frmNewEquipmentWizard(Workspace ws, Form owner)
        {
            activeWorkspace = ws;
            ownerForm = owner;
            currentEquipment = new GlobalDataAccess.Equipment();
            currentEquipment.EquipmentGUID = Guid.NewGuid();
            equipments = new GlobalDataAccess.EquipmentCollection();
            searchEquipments = new GlobalDataAccess.EquipmentCollection();
            InitializeComponent();
        }

        private DevExpress.XtraWizard.WizardPage blockPage;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private System.Windows.Forms.ListBox equipmentList;

        #region Designer code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.blockPage = new DevExpress.XtraWizard.WizardPage();
            this.completionPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.equipmentNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.codeEdit = new DevExpress.XtraEditors.TextEdit();
            this.catalogNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.manufacturerPopupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.pathEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.equipmentList = new System.Windows.Forms.ListBox();
            this.equipmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.manufacturersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.secondaryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomePage.SuspendLayout();
            this.blockPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.catalogNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturerPopupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.welcomePage);
            this.wizardControl.Controls.Add(this.blockPage);
            this.wizardControl.Controls.Add(this.completionPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomePage,
            this.blockPage,
            this.completionPage});
            this.wizardControl.Text = "New Equipment";
            // 
            // welcomePage
            // 
            this.welcomePage.Controls.Add(AddLabel("Manufacturer", 12));
            this.welcomePage.Controls.Add(this.manufacturerPopupEdit);
            this.welcomePage.Controls.Add(AddLabel("Equipment name", 38));
            this.welcomePage.Controls.Add(this.equipmentNameEdit);
            this.welcomePage.Controls.Add(AddLabel("Code", 64));
            this.welcomePage.Controls.Add(this.codeEdit);
            this.welcomePage.Controls.Add(AddLabel("Catalog number", 90));
            this.welcomePage.Controls.Add(this.catalogNumberEdit);
            this.welcomePage.Controls.Add(AddLabel("Description", 116));
            this.welcomePage.Controls.Add(this.descriptionEdit2);
            this.welcomePage.Controls.Add(this.equipmentList);
            this.welcomePage.Name = "welcomePage";
            this.welcomePage.Text = "Equipment";
            // 
            // manufacturerPopupEdit
            // 
            this.manufacturerPopupEdit.Location = new System.Drawing.Point(120, 12);
            this.manufacturerPopupEdit.Name = "manufacturerPopupEdit";
            this.manufacturerPopupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.manufacturerPopupEdit.Properties.DisplayMember = "ManufacturerName";
            this.manufacturerPopupEdit.Properties.ValueMember = "ManuGUID";
            this.manufacturerPopupEdit.Size = new System.Drawing.Size(250, 20);
            this.manufacturerPopupEdit.TabIndex = 0;
            this.manufacturerPopupEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.AddManufacturerButtonPressed);
            this.manufacturerPopupEdit.EditValueChanged += new System.EventHandler(this.LoadEquipmentList);
            // 
            // equipmentNameEdit
            // 
            // An empty editor shows "" and writes null back, so a text column never gets DBNull.
            this.equipmentNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.equipmentBindingSource, "EquipmentName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "") { DataSourceNullValue = null });
            this.equipmentNameEdit.Location = new System.Drawing.Point(120, 38);
            this.equipmentNameEdit.Name = "equipmentNameEdit";
            this.equipmentNameEdit.Size = new System.Drawing.Size(250, 20);
            this.equipmentNameEdit.TabIndex = 1;
            this.equipmentNameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateNameEdit);
            this.equipmentNameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OnModelValidating);
            // 
            // codeEdit
            // 
            this.codeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.equipmentBindingSource, "Category", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "") { DataSourceNullValue = null });
            this.codeEdit.Location = new System.Drawing.Point(120, 64);
            this.codeEdit.Name = "codeEdit";
            this.codeEdit.Size = new System.Drawing.Size(250, 20);
            this.codeEdit.TabIndex = 2;
            this.codeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateCodeEdit);
            // 
            // catalogNumberEdit
            // 
            this.catalogNumberEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.equipmentBindingSource, "User1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "") { DataSourceNullValue = null });
            this.catalogNumberEdit.Location = new System.Drawing.Point(120, 90);
            this.catalogNumberEdit.Name = "catalogNumberEdit";
            this.catalogNumberEdit.Size = new System.Drawing.Size(250, 20);
            this.catalogNumberEdit.TabIndex = 3;
            this.catalogNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateSerialEdit);
            this.catalogNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OnPartNumberValidating);
            // 
            // descriptionEdit2
            // 
            this.descriptionEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.equipmentBindingSource, "EquipmentDescription", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "") { DataSourceNullValue = null });
            this.descriptionEdit2.Location = new System.Drawing.Point(120, 116);
            this.descriptionEdit2.Name = "descriptionEdit2";
            this.descriptionEdit2.Size = new System.Drawing.Size(250, 20);
            this.descriptionEdit2.TabIndex = 4;
            this.descriptionEdit2.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateDescriptionEdit);
            // 
            // equipmentList
            // 
            this.equipmentList.DataSource = this.secondaryBindingSource;
            this.equipmentList.DisplayMember = "EquipmentName";
            this.equipmentList.Location = new System.Drawing.Point(120, 146);
            this.equipmentList.Name = "equipmentList";
            this.equipmentList.Size = new System.Drawing.Size(250, 95);
            this.equipmentList.TabIndex = 5;
            this.equipmentList.TabStop = false;
            // 
            // blockPage
            // 
            this.blockPage.Controls.Add(AddLabel("Block file", 12));
            this.blockPage.Controls.Add(this.pathEdit);
            this.blockPage.Name = "blockPage";
            this.blockPage.Text = "Block";
            // 
            // pathEdit
            // 
            this.pathEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.equipmentBindingSource, "BlockRef", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "") { DataSourceNullValue = null });
            this.pathEdit.Location = new System.Drawing.Point(120, 12);
            this.pathEdit.Name = "pathEdit";
            this.pathEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pathEdit.Size = new System.Drawing.Size(250, 20);
            this.pathEdit.TabIndex = 0;
            this.pathEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BrowsePathButtonPressed);
            this.pathEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePathEdit);
            // 
            // completionPage
            // 
            this.completionPage.Name = "completionPage";
            this.completionPage.Text = "Finish";
            // 
            // equipmentBindingSource
            // 
            this.equipmentBindingSource.DataSource = typeof(AldaVio.GlobalDataAccess.Equipment);
            // 
            // validationProvider
            // 
            // The name ends up in file names and the block path in a path, so each gets the rule
            // that checks for the characters those cannot hold.
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            this.validationProvider.SetValidationRule(this.equipmentNameEdit, new NotEmptyNoIllegalPathAndFileChars() { ErrorText = "Enter a name without path or file name characters", ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical });
            this.validationProvider.SetValidationRule(this.pathEdit, new NotEmptyNoIllegalPathChars() { ErrorText = "Enter a path without illegal path characters", ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical });
            // 
            // frmNewEquipmentWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.Controls.Add(this.wizardControl);
            this.Name = "frmNewEquipmentWizard";
            this.Text = "New Equipment";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.welcomePage.ResumeLayout(false);
            this.blockPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.equipmentNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.catalogNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturerPopupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private static System.Windows.Forms.Label AddLabel(string text, int top)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = text;
            return label;
        }

        #endregion

    }
}

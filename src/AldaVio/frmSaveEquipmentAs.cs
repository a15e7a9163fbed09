/*
 * Loads the workspace's global manufacturers into a lookup, fills it and the name box from the
 * source equipment when one is given, and sets DialogResult OK from the OK button once both a
 * manufacturer and a non-blank name are present.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AldaVio
{
    /// <summary>
    /// Asks for the manufacturer and the new name under which an equipment is saved as a copy.
    /// EquipmentSaver reads lueManufacturers.EditValue (the manufacturer key) and
    /// nameEdit.Text (the new name) once the dialog closes with OK.
    /// </summary>
    public class frmSaveEquipmentAs : XtraForm
    {
        private Workspace activeWorkspace;
        private GlobalDataAccess.Equipment currentEquipment;

        public frmSaveEquipmentAs(Workspace ws, GlobalDataAccess.Equipment current)
        {
            activeWorkspace = ws;
            currentEquipment = current;
            InitializeComponent();
        }

        private void frmSaveEquipmentAs_Load(object sender, EventArgs e)
        {
            GlobalDataAccess.ManufacturersCollection manufacturers = activeWorkspace.DataAccess.GlobalManufacturersCollection;
            // The lookup stores the manufacturer GUID column as its value and shows the name
            // column, both taken from the collection's query columns as strings.
            this.lueManufacturers.Properties.ValueMember = manufacturers.Query.ManuGUID.ToString();
            this.lueManufacturers.Properties.DisplayMember = manufacturers.Query.ManufacturerName.ToString();
            this.lueManufacturers.Properties.DataSource = manufacturers;

            // A copy starts under the source's manufacturer and name; without a source both are empty.
            if (currentEquipment != null)
            {
                if (currentEquipment.FKManufacturer.HasValue)
                {
                    // Without a source manufacturer EditValue stays null, so OK is refused until
                    // one is picked.
                    this.lueManufacturers.EditValue = currentEquipment.FKManufacturer.Value;
                }
                this.nameEdit.Text = currentEquipment.EquipmentName;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The copy needs a manufacturer and a name, so OK keeps the dialog open without them.
            if (this.lueManufacturers.EditValue == null || this.nameEdit.Text.Trim().Length == 0)
            {
                // A name such as "   " trims to length 0 and returns here with no message shown.
                return;
            }
            // Setting DialogResult closes the modal form; Cancel closes through the DialogResult
            // set on its button.
            this.DialogResult = DialogResult.OK;
        }

        #region Designer code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Limits the name to 50 characters and, through AcceptButton and CancelButton, maps Enter
        /// to okButton_Click and Esc to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.manufacturerLabel = new DevExpress.XtraEditors.LabelControl();
            this.lueManufacturers = new DevExpress.XtraEditors.LookUpEdit();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameEdit = new DevExpress.XtraEditors.TextEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lueManufacturers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // manufacturerLabel
            // 
            this.manufacturerLabel.Location = new System.Drawing.Point(12, 15);
            this.manufacturerLabel.Name = "manufacturerLabel";
            this.manufacturerLabel.Text = "Manufacturer";
            // 
            // lueManufacturers
            // 
            this.lueManufacturers.Location = new System.Drawing.Point(110, 12);
            this.lueManufacturers.Name = "lueManufacturers";
            this.lueManufacturers.Size = new System.Drawing.Size(262, 20);
            this.lueManufacturers.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 41);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Equipment name";
            // 
            // nameEdit
            // 
            this.nameEdit.Location = new System.Drawing.Point(110, 38);
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.Properties.MaxLength = 50;
            this.nameEdit.Size = new System.Drawing.Size(262, 20);
            this.nameEdit.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(216, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 72);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // frmSaveEquipmentAs
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 107);
            this.Controls.Add(this.manufacturerLabel);
            this.Controls.Add(this.lueManufacturers);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveEquipmentAs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Equipment As";
            this.Load += new System.EventHandler(this.frmSaveEquipmentAs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lueManufacturers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl manufacturerLabel;
        private DevExpress.XtraEditors.LabelControl nameLabel;
        /// <summary>
        /// The chosen manufacturer: EditValue is its ManuGUID, Text its name.
        /// </summary>
        internal DevExpress.XtraEditors.LookUpEdit lueManufacturers;
        /// <summary>
        /// The new equipment name.
        /// </summary>
        internal DevExpress.XtraEditors.TextEdit nameEdit;
        internal DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        #endregion
    }
}

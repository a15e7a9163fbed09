using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AldaVio
{
    /// <summary>
    /// Fills in a manufacturer row that the caller has already added to the workspace's
    /// manufacturers collection, and saves that collection on OK; closed without saving, it takes
    /// the row back out of the collection.
    /// </summary>
    public class frmNewManufacturer : XtraForm
    {
        private Workspace activeWorkspace;
        private GlobalDataAccess.Manufacturers manufacturer;

        public frmNewManufacturer(Workspace ws)
        {
            activeWorkspace = ws;
            InitializeComponent();
        }

        /// <summary>
        /// The row the dialog edits.
        /// </summary>
        public GlobalDataAccess.Manufacturers Manufacturer
        {
            get { return manufacturer; }
            set
            {
                // The setter reads the row at once, and FormClosed reads it as well. A non-null
                // row must therefore be set before the dialog is shown.
                manufacturer = value;
                this.nameEdit.Text = manufacturer.ManufacturerName;
                this.idEdit.Text = manufacturer.ManufacturerID;
            }
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the dialog closes only after the save
        /// succeeds. A failed save shows its message and leaves the dialog open for another try.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // A manufacturer needs a name; without one the dialog stays open.
            if (this.nameEdit.Text.Trim().Length == 0)
            {
                return;
            }

            manufacturer.ManufacturerName = this.nameEdit.Text.Trim();
            // The ID box limits typing to 8 characters, and trimming can only shorten the text.
            manufacturer.ManufacturerID = this.idEdit.Text.Trim();
            try
            {
                activeWorkspace.DataAccess.GlobalManufacturersCollection.Save();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message);
            }
        }

        private void frmNewManufacturer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closed without saving: the row handed in is taken back out of the collection.
            if (manufacturer.es.IsAdded)
            {
                manufacturer.MarkAsDeleted();
            }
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

        private void InitializeComponent()
        {
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameEdit = new DevExpress.XtraEditors.TextEdit();
            this.idLabel = new DevExpress.XtraEditors.LabelControl();
            this.idEdit = new DevExpress.XtraEditors.TextEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Manufacturer name";
            // 
            // nameEdit
            // 
            this.nameEdit.Location = new System.Drawing.Point(130, 12);
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.Size = new System.Drawing.Size(242, 20);
            this.nameEdit.TabIndex = 0;
            // 
            // idLabel
            // 
            this.idLabel.Location = new System.Drawing.Point(12, 41);
            this.idLabel.Name = "idLabel";
            this.idLabel.Text = "Manufacturer ID";
            // 
            // idEdit
            // 
            this.idEdit.Location = new System.Drawing.Point(130, 38);
            this.idEdit.Name = "idEdit";
            this.idEdit.Properties.MaxLength = 8;
            this.idEdit.Size = new System.Drawing.Size(100, 20);
            this.idEdit.TabIndex = 1;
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
            // frmNewManufacturer
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 107);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameEdit);
            this.Controls.Add(this.idLabel);
            this.Controls.Add(this.idEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewManufacturer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Manufacturer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNewManufacturer_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl nameLabel;
        internal DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.LabelControl idLabel;
        internal DevExpress.XtraEditors.TextEdit idEdit;
        internal DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        #endregion
    }
}

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AldaVio
{
    /// <summary>
    /// Adds a number of input and output ports, of one signal type and connector, to an
    /// equipment, numbering their names on from the ports it already has.
    /// </summary>
    public class frmAddPorts : XtraForm
    {
        private Workspace activeWorkspace;
        private Guid equipmentGuid;
        private frmEquipmentLibrary ownerForm;

        public frmAddPorts(Workspace ws, Guid equipmentGuid, frmEquipmentLibrary owner)
        {
            activeWorkspace = ws;
            this.equipmentGuid = equipmentGuid;
            ownerForm = owner;
            InitializeComponent();
        }

        private void frmAddPorts_Load(object sender, EventArgs e)
        {
            this.typeEdit.Properties.Items.Clear();
            foreach (GlobalDataAccess.SignalTypes signalType in activeWorkspace.DataAccess.GlobalSignalTypesCollection)
            {
                // Types without a name are skipped, and each type is listed once even when several
                // rows share it.
                if (signalType.Type != null && !this.typeEdit.Properties.Items.Contains(signalType.Type))
                {
                    this.typeEdit.Properties.Items.Add(signalType.Type);
                }
            }
            this.connectorEdit.Properties.Items.Clear();
            foreach (GlobalDataAccess.Connectors connector in activeWorkspace.DataAccess.GlobalConnectorsCollection)
            {
                if (connector.Connector != null && !this.connectorEdit.Properties.Items.Contains(connector.Connector))
                {
                    this.connectorEdit.Properties.Items.Add(connector.Connector);
                }
            }
        }

        /// <summary>
        /// Adds the ports to the equipment and saves them; returns false when the equipment is
        /// not in the library.
        /// </summary>
        internal bool AddPorts(int inputCount, int outputCount, string type, string conn)
        {
            GlobalDataAccess.EquipmentCollection equipments = new GlobalDataAccess.EquipmentCollection();
            // The equipment is read from the global equipment connection, so the ports are saved
            // there as well.
            equipments.es.Connection.Name = activeWorkspace.GlobalEquipmentConnection.Name;
            equipments.Query.Where(equipments.Query.EquipmentGUID == equipmentGuid);
            // Load returns false when no row matches the GUID.
            if (!equipments.Query.Load())
            {
                return false;
            }
            // EquipmentGUID identifies one equipment, so the first row is the only one.
            GlobalDataAccess.Equipment equipment = equipments[0];

            // Numbering continues from the current count. With 3 inputs and prefix "IN ", two new
            // inputs are named "IN 4" and "IN 5".
            int number = equipment.InputsCollectionByFKEquip.Count;
            for (int i = 0; i < inputCount; i++)
            {
                GlobalDataAccess.Inputs input = equipment.InputsCollectionByFKEquip.AddNew();
                input.FKEquip = equipmentGuid;
                input.Name = this.inputPrefixEdit.Text + (++number).ToString();
                input.Type = type;
                input.Conn = conn;
            }
            // Outputs are numbered from their own count, independent of the inputs.
            number = equipment.OutputsCollectionByFkEquipment.Count;
            for (int i = 0; i < outputCount; i++)
            {
                GlobalDataAccess.Outputs output = equipment.OutputsCollectionByFkEquipment.AddNew();
                output.FkEquipment = equipmentGuid;
                output.Name = this.outputPrefixEdit.Text + (++number).ToString();
                output.Type = type;
                output.Conn = conn;
            }
            // Inputs are saved before outputs. If saving the outputs fails, the new inputs are
            // already stored.
            equipment.InputsCollectionByFKEquip.Save();
            equipment.OutputsCollectionByFkEquipment.Save();
            return true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast drops any fraction from the spin value, so 2.7 adds 2 ports. OK is set
                // only when no exception is raised.
                AddPorts((int)this.inputCountEdit.Value, (int)this.outputCountEdit.Value, this.typeEdit.Text, this.connectorEdit.Text);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The error is shown and the dialog stays open, so the user can change the values
                // and try again.
                XtraMessageBox.Show(this, ex.Message);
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
            this.inputCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.inputCountEdit = new DevExpress.XtraEditors.SpinEdit();
            this.inputPrefixEdit = new DevExpress.XtraEditors.TextEdit();
            this.outputCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.outputCountEdit = new DevExpress.XtraEditors.SpinEdit();
            this.outputPrefixEdit = new DevExpress.XtraEditors.TextEdit();
            this.typeLabel = new DevExpress.XtraEditors.LabelControl();
            this.typeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.connectorLabel = new DevExpress.XtraEditors.LabelControl();
            this.connectorEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // inputCountLabel
            // 
            this.inputCountLabel.Location = new System.Drawing.Point(12, 15);
            this.inputCountLabel.Name = "inputCountLabel";
            this.inputCountLabel.Text = "Inputs";
            // 
            // inputCountEdit
            // 
            this.inputCountEdit.Location = new System.Drawing.Point(110, 12);
            this.inputCountEdit.Name = "inputCountEdit";
            this.inputCountEdit.Size = new System.Drawing.Size(100, 20);
            this.inputCountEdit.TabIndex = 0;
            // 
            // inputPrefixEdit
            // 
            this.inputPrefixEdit.Location = new System.Drawing.Point(220, 12);
            this.inputPrefixEdit.Name = "inputPrefixEdit";
            this.inputPrefixEdit.Size = new System.Drawing.Size(152, 20);
            this.inputPrefixEdit.TabIndex = 1;
            this.inputPrefixEdit.Text = "IN ";
            // 
            // outputCountLabel
            // 
            this.outputCountLabel.Location = new System.Drawing.Point(12, 41);
            this.outputCountLabel.Name = "outputCountLabel";
            this.outputCountLabel.Text = "Outputs";
            // 
            // outputCountEdit
            // 
            this.outputCountEdit.Location = new System.Drawing.Point(110, 38);
            this.outputCountEdit.Name = "outputCountEdit";
            this.outputCountEdit.Size = new System.Drawing.Size(100, 20);
            this.outputCountEdit.TabIndex = 2;
            // 
            // outputPrefixEdit
            // 
            this.outputPrefixEdit.Location = new System.Drawing.Point(220, 38);
            this.outputPrefixEdit.Name = "outputPrefixEdit";
            this.outputPrefixEdit.Size = new System.Drawing.Size(152, 20);
            this.outputPrefixEdit.TabIndex = 3;
            this.outputPrefixEdit.Text = "OUT ";
            // 
            // typeLabel
            // 
            this.typeLabel.Location = new System.Drawing.Point(12, 67);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Text = "Signal type";
            // 
            // typeEdit
            // 
            this.typeEdit.Location = new System.Drawing.Point(110, 64);
            this.typeEdit.Name = "typeEdit";
            this.typeEdit.Size = new System.Drawing.Size(262, 20);
            this.typeEdit.TabIndex = 4;
            // 
            // connectorLabel
            // 
            this.connectorLabel.Location = new System.Drawing.Point(12, 93);
            this.connectorLabel.Name = "connectorLabel";
            this.connectorLabel.Text = "Connector";
            // 
            // connectorEdit
            // 
            this.connectorEdit.Location = new System.Drawing.Point(110, 90);
            this.connectorEdit.Name = "connectorEdit";
            this.connectorEdit.Size = new System.Drawing.Size(262, 20);
            this.connectorEdit.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(216, 124);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 124);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            // 
            // frmAddPorts
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 159);
            this.Controls.Add(this.inputCountLabel);
            this.Controls.Add(this.inputCountEdit);
            this.Controls.Add(this.inputPrefixEdit);
            this.Controls.Add(this.outputCountLabel);
            this.Controls.Add(this.outputCountEdit);
            this.Controls.Add(this.outputPrefixEdit);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.typeEdit);
            this.Controls.Add(this.connectorLabel);
            this.Controls.Add(this.connectorEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddPorts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Ports";
            this.Load += new System.EventHandler(this.frmAddPorts_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl inputCountLabel;
        internal DevExpress.XtraEditors.SpinEdit inputCountEdit;
        private DevExpress.XtraEditors.TextEdit inputPrefixEdit;
        private DevExpress.XtraEditors.LabelControl outputCountLabel;
        internal DevExpress.XtraEditors.SpinEdit outputCountEdit;
        private DevExpress.XtraEditors.TextEdit outputPrefixEdit;
        private DevExpress.XtraEditors.LabelControl typeLabel;
        internal DevExpress.XtraEditors.ComboBoxEdit typeEdit;
        private DevExpress.XtraEditors.LabelControl connectorLabel;
        internal DevExpress.XtraEditors.ComboBoxEdit connectorEdit;
        internal DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        #endregion
    }
}

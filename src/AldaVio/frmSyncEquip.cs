using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EntitySpaces.Interfaces;

namespace AldaVio
{
    /// <summary>
    /// Brings the local equipment library and the community library in step: each direction
    /// copies the equipment the other side lacks (matched by key), with its manufacturer, inputs
    /// and outputs, keeping every key.
    /// </summary>
    public class frmSyncEquip : XtraForm
    {
        /// <summary>
        /// Both directions read their connection names from this workspace on every click, so each
        /// sync uses the workspace's current connections.
        /// </summary>
        private Workspace activeWorkspace;

        public frmSyncEquip(Workspace ws)
        {
            activeWorkspace = ws;
            InitializeComponent();
        }

        private void frmSyncEquip_Load(object sender, EventArgs e)
        {
            // Loading every row of both libraries just to count them makes opening the form cost
            // two full reads.
            ShowCounts();
        }

        private void ShowCounts()
        {
            this.statusLabel.Text = string.Format("Local library: {0} equipment, community library: {1} equipment",
                LoadEquipment(activeWorkspace.GlobalEquipmentConnection).Count,
                LoadEquipment(activeWorkspace.GlobalCommunityConnection).Count);
        }

        /// <summary>
        /// The connection name must be set before LoadAll, or the collection reads from whatever
        /// connection it defaults to. Every call reads afresh, so counts taken after a sync include
        /// the rows just saved.
        /// </summary>
        private static GlobalDataAccess.EquipmentCollection LoadEquipment(esConnectionElement connection)
        {
            GlobalDataAccess.EquipmentCollection equipments = new GlobalDataAccess.EquipmentCollection();
            equipments.es.Connection.Name = connection.Name;
            equipments.LoadAll();
            return equipments;
        }

        /// <summary>
        /// Copies to the target library every equipment of the source library whose key the
        /// target does not hold; returns how many were copied.
        /// </summary>
        internal static int CopyMissing(esConnectionElement source, esConnectionElement target)
        {
            GlobalDataAccess.EquipmentCollection sourceEquipment = LoadEquipment(source);
            GlobalDataAccess.EquipmentCollection targetEquipment = LoadEquipment(target);
            // Equipment without a key is neither recorded here nor copied below. List.Contains
            // scans the whole list, so each source row costs one pass over the target keys.
            List<Guid> present = new List<Guid>();
            foreach (GlobalDataAccess.Equipment equipment in targetEquipment)
            {
                if (equipment.EquipmentGUID.HasValue)
                {
                    present.Add(equipment.EquipmentGUID.Value);
                }
            }

            // These are loaded once for the whole run. Manufacturers added below stay in this
            // collection, so FindByPrimaryKey finds them, and a manufacturer shared by several
            // copied equipment is added only once.
            GlobalDataAccess.ManufacturersCollection targetManufacturers = new GlobalDataAccess.ManufacturersCollection();
            targetManufacturers.es.Connection.Name = target.Name;
            targetManufacturers.LoadAll();

            int copied = 0;
            foreach (GlobalDataAccess.Equipment equipment in sourceEquipment)
            {
                // Source rows without a key are skipped. So are rows whose key the target already
                // holds, which makes a second run copy nothing new.
                if (!equipment.EquipmentGUID.HasValue || present.Contains(equipment.EquipmentGUID.Value))
                {
                    continue;
                }

                // The manufacturer goes first, under its own key, when the target lacks it.
                GlobalDataAccess.Manufacturers manufacturer = equipment.UpToManufacturersByFKManufacturer;
                // The copied FKManufacturer value is kept unchanged, so the manufacturer must be
                // in the target under that same key before the equipment row is saved.
                if (manufacturer != null && manufacturer.ManuGUID.HasValue && targetManufacturers.FindByPrimaryKey(manufacturer.ManuGUID.Value) == null)
                {
                    GlobalDataAccess.Manufacturers newManufacturer = targetManufacturers.AddNew();
                    // Every metadata column is copied, the key included, which is what lets later
                    // runs match the two rows.
                    foreach (esColumnMetadata column in manufacturer.es.Meta.Columns)
                    {
                        newManufacturer.SetColumn(column.PropertyName, manufacturer.GetColumn(column.PropertyName));
                    }
                    targetManufacturers.Save();
                }

                // The new row joins the loaded target collection, so the Save below also covers
                // it.
                GlobalDataAccess.Equipment newEquipment = targetEquipment.AddNew();
                foreach (esColumnMetadata column in equipment.es.Meta.Columns)
                {
                    newEquipment.SetColumn(column.PropertyName, equipment.GetColumn(column.PropertyName));
                }
                // The equipment is saved before its inputs and outputs. Their copied columns still
                // carry the source equipment's key, and that key is the new row's key too.
                targetEquipment.Save();

                // Inputs and outputs keep their own keys as well, so each copy holds exactly the
                // source's values.
                foreach (GlobalDataAccess.Inputs input in equipment.InputsCollectionByFKEquip)
                {
                    GlobalDataAccess.Inputs newInput = newEquipment.InputsCollectionByFKEquip.AddNew();
                    foreach (esColumnMetadata column in input.es.Meta.Columns)
                    {
                        newInput.SetColumn(column.PropertyName, input.GetColumn(column.PropertyName));
                    }
                }
                newEquipment.InputsCollectionByFKEquip.Save();

                foreach (GlobalDataAccess.Outputs output in equipment.OutputsCollectionByFkEquipment)
                {
                    GlobalDataAccess.Outputs newOutput = newEquipment.OutputsCollectionByFkEquipment.AddNew();
                    foreach (esColumnMetadata column in output.es.Meta.Columns)
                    {
                        newOutput.SetColumn(column.PropertyName, output.GetColumn(column.PropertyName));
                    }
                }
                newEquipment.OutputsCollectionByFkEquipment.Save();
                // The count rises only after the equipment, its inputs and its outputs are all
                // saved. If a failure happens partway, the rows already saved stay in the target,
                // and Sync shows only the error message.
                copied++;
            }
            return copied;
        }

        /// <summary>
        /// On failure the label keeps its previous text and the error message goes to a message
        /// box.
        /// </summary>
        private void Sync(esConnectionElement source, esConnectionElement target)
        {
            try
            {
                int copied = CopyMissing(source, target);
                ShowCounts();
                // This must come after ShowCounts, which replaces the whole label text.
                this.statusLabel.Text += string.Format(" ({0} copied)", copied);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, this.Text);
            }
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // Send copies local to community.
            Sync(activeWorkspace.GlobalEquipmentConnection, activeWorkspace.GlobalCommunityConnection);
        }

        private void receiveButton_Click(object sender, EventArgs e)
        {
            // Receive copies community to local.
            Sync(activeWorkspace.GlobalCommunityConnection, activeWorkspace.GlobalEquipmentConnection);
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
        /// The close button has no Click handler. Its DialogResult closes the form when it is shown
        /// as a dialog, and CancelButton ties the Esc key to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.sendButton = new DevExpress.XtraEditors.SimpleButton();
            this.receiveButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 15);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(460, 13);
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(12, 44);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(220, 23);
            this.sendButton.TabIndex = 0;
            this.sendButton.Text = "Copy local equipment to the community";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // receiveButton
            // 
            this.receiveButton.Location = new System.Drawing.Point(252, 44);
            this.receiveButton.Name = "receiveButton";
            this.receiveButton.Size = new System.Drawing.Size(220, 23);
            this.receiveButton.TabIndex = 1;
            this.receiveButton.Text = "Copy community equipment to local";
            this.receiveButton.Click += new System.EventHandler(this.receiveButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(397, 80);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            // 
            // frmSyncEquip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(484, 115);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.receiveButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSyncEquip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Synchronize Equipment";
            this.Load += new System.EventHandler(this.frmSyncEquip_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl statusLabel;
        internal DevExpress.XtraEditors.SimpleButton sendButton;
        internal DevExpress.XtraEditors.SimpleButton receiveButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        #endregion
    }
}

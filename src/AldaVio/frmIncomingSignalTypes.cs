using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace AldaVio
{
    /// <summary>
    /// Maps incoming names to the ones this library holds: one row per incoming name, whose value
    /// is the chosen name. Each row starts on its own name, so an untouched row keeps it.
    /// </summary>
    public class frmIncomingSignalTypes : XtraForm
    {
        private Workspace activeWorkspace;

        /// <summary>
        /// InitData reads this workspace's DataAccess, so it must not be null by the time InitData
        /// is called.
        /// </summary>
        public frmIncomingSignalTypes(Workspace ws)
        {
            activeWorkspace = ws;
            InitializeComponent();
        }

        /// <summary>
        /// Builds one row per signal type name, to be mapped to a signal type of the library.
        /// </summary>
        public void InitData(List<string> names)
        {
            InitData(names, false);
        }

        /// <summary>
        /// Builds one row per name (its row name is the name itself). With connections set the
        /// choices are the library's connectors, otherwise its signal types.
        /// </summary>
        public void InitData(List<string> names, bool connections)
        {
            // The choices are rebuilt on every call, so calling InitData again replaces them
            // rather than adding to them.
            this.valueEdit.Items.Clear();
            if (connections)
            {
                foreach (AldaVio.GlobalDataAccess.Connectors connector in activeWorkspace.DataAccess.GlobalConnectorsCollection)
                {
                    // Null entries and repeats are skipped, so each choice shows once even when
                    // several entries share it.
                    if (connector.Connector != null && !this.valueEdit.Items.Contains(connector.Connector))
                    {
                        this.valueEdit.Items.Add(connector.Connector);
                    }
                }
            }
            else
            {
                foreach (AldaVio.GlobalDataAccess.SignalTypes signalType in activeWorkspace.DataAccess.GlobalSignalTypesCollection)
                {
                    if (signalType.Type != null && !this.valueEdit.Items.Contains(signalType.Type))
                    {
                        this.valueEdit.Items.Add(signalType.Type);
                    }
                }
            }

            // Rows from an earlier call are dropped. An empty list leaves the grid with no rows.
            this.mappingGrid.Rows.Clear();
            foreach (string name in names)
            {
                EditorRow row = new EditorRow();
                // Rows[name] finds the row by this name. A name listed twice gives two rows with
                // that name.
                row.Name = name;
                row.Properties.Caption = name;
                // Every row shares this one editor, so its item list is the choice list for all
                // rows.
                row.Properties.RowEdit = this.valueEdit;
                row.Properties.Value = name;
                this.mappingGrid.Rows.Add(row);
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
            this.mappingGrid = new DevExpress.XtraVerticalGrid.VGridControl();
            this.valueEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.mappingGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEdit)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mappingGrid
            // 
            this.mappingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingGrid.Name = "mappingGrid";
            this.mappingGrid.TabIndex = 0;
            // 
            // valueEdit
            // 
            this.valueEdit.Name = "valueEdit";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(216, 8);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(384, 40);
            // 
            // frmIncomingSignalTypes
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 300);
            this.Controls.Add(this.mappingGrid);
            this.Controls.Add(this.buttonPanel);
            this.Name = "frmIncomingSignalTypes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Incoming Signal Types";
            ((System.ComponentModel.ISupportInitialize)(this.mappingGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEdit)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The mapping grid: Rows[incoming name].Properties.Value is the chosen name.
        /// </summary>
        public DevExpress.XtraVerticalGrid.VGridControl mappingGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox valueEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private System.Windows.Forms.Panel buttonPanel;

        #endregion
    }
}

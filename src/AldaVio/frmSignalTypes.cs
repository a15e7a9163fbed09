using System;
using System.Windows.Forms;

namespace AldaVio
{
    /// <summary>
    /// Grid window over the signal types table, with Save and Reject from the base window.
    /// </summary>
    public class frmSignalTypes : AldaVio.GridFormBase.GridFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Workspace activeWorkspace;

        public frmSignalTypes(Workspace ws)
        {
            activeWorkspace = ws;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmSignalTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(503, 316);
            this.Name = "frmSignalTypes";
            this.Text = "Signal Types";
            this.Load += new System.EventHandler(this.frmSignalTypes_Load);
            this.ResumeLayout(false);
        }

        private void frmSignalTypes_Load(object sender, EventArgs e)
        {
            Application = activeWorkspace;
            // The shared collection is reloaded in full, so the grid shows every signal type.
            activeWorkspace.DataAccess.GlobalSignalTypesCollection.QueryReset();
            activeWorkspace.DataAccess.GlobalSignalTypesCollection.LoadAll();
            Collection = activeWorkspace.DataAccess.GlobalSignalTypesCollection;

            // The key is made by AddNew and is not for editing.
            View.Columns[activeWorkspace.DataAccess.GlobalSignalTypesCollection.Query.SignalTypeGUID.ToString()].Visible = false;
            View.Columns[activeWorkspace.DataAccess.GlobalSignalTypesCollection.Query.Type.ToString()].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            View.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
        }
    }
}

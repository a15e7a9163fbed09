using System;
using System.Windows.Forms;

namespace AldaVio
{
    /// <summary>
    /// Grid window over the manufacturers table, with Save and Reject from the base window.
    /// </summary>
    public class frmManuGrid : AldaVio.GridFormBase.GridFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Workspace activeWorkspace;

        public frmManuGrid(Workspace ws)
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
            // frmManuGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(503, 316);
            this.Name = "frmManuGrid";
            this.Text = "Manufacturers";
            this.Load += new System.EventHandler(this.frmManuGrid_Load);
            this.ResumeLayout(false);
        }

        private void frmManuGrid_Load(object sender, EventArgs e)
        {
            Application = activeWorkspace;
            // The shared collection is reloaded in full, so the grid shows every manufacturer.
            activeWorkspace.DataAccess.GlobalManufacturersCollection.QueryReset();
            activeWorkspace.DataAccess.GlobalManufacturersCollection.LoadAll();
            Collection = activeWorkspace.DataAccess.GlobalManufacturersCollection;

            // The key is made by AddNew and is not for editing.
            View.Columns[activeWorkspace.DataAccess.GlobalManufacturersCollection.Query.ManuGUID.ToString()].Visible = false;
            View.Columns[activeWorkspace.DataAccess.GlobalManufacturersCollection.Query.ManufacturerName.ToString()].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            View.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
        }
    }
}

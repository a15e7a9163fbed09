using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EntitySpaces.Core;

namespace AldaVio.GridFormBase
{
    /// <summary>
    /// Edit window that shows one entity collection in a grid. FormEditBase gives it Save,
    /// Reject changes and the prompt on closing with unsaved changes.
    /// </summary>
    public class GridFormBase : FormEditBase
    {
        private Workspace application;

        public GridFormBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The workspace whose data the grid edits.
        /// </summary>
        public Workspace Application
        {
            get { return application; }
            set { application = value; }
        }

        /// <summary>
        /// The edited collection. Setting it binds the grid, which then shows one column per field.
        /// </summary>
        public new esEntityCollection Collection
        {
            get { return base.Collection; }
            set
            {
                // The base keeps the collection for Save and Reject changes, and the grid only
                // displays it. Because the property is declared new, assigning it through a
                // FormEditBase reference sets only the base collection and leaves the grid bound
                // to whatever it had before.
                base.Collection = value;
                this.grid.DataSource = value;
            }
        }

        #region Designer code

        private void InitializeComponent()
        {
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.persistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.MainView = this.View;
            this.grid.Name = "grid";
            this.grid.TabIndex = 4;
            // 
            // View
            // 
            this.View.GridControl = this.grid;
            this.View.Name = "View";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.persistentRepository.Items.Add(this.repositoryItemProgressBar1);
            // 
            // GridFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 316);
            this.Controls.Add(this.grid);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Name = "GridFormBase";
            this.Text = "GridFormBase";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            this.ResumeLayout(false);
        }

        protected DevExpress.XtraGrid.GridControl grid;
        protected DevExpress.XtraGrid.Views.Grid.GridView View;
        protected DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository;
        protected DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;

        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using EntitySpaces.Core;

namespace AldaVio
{
    /// <summary>
    /// Edit window for an EntitySpaces collection. The Save and Reject items are enabled only while
    /// the collection IsDirty.
    /// </summary>
    public class FormEditBase : XtraForm
    {
        public FormEditBase()
        {
            InitializeComponent();
        }

        #region Collection

        //privates        
        esEntityCollection _collection;
        /// <summary>
        /// Must be set before Save, Reject or a dirty close is used, since those paths dereference
        /// the collection. Each assignment adds a ListChanged handler.
        /// </summary>
        public esEntityCollection Collection
        {
            set
            {
                this._collection = value;
                _collection.ListChanged+= new ListChangedEventHandler(_collection_ListChanged);
            }
            get
            {
                return _collection;
            }
        }

        /// <summary>
        /// Any list change re-reads IsDirty, so editing a row enables Save and Reject.
        /// </summary>
        private void _collection_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.saveItem.Enabled = this._collection.IsDirty;
            this.cancelItem.Enabled = this._collection.IsDirty;
        }

        #endregion

        #region Close Events

        private void Close_Click(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, ItemClickEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// A failed save is shown in a message box and not rethrown. IsDirty then stays true, Save
        /// stays enabled, and a Yes on close keeps the window open.
        /// </summary>
        private void Save()
        {
            try
            {
                this._collection.Save();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(this, ("Error Saving the collection : \n" + exception.Message));
            }

            saveItem.Enabled = this._collection.IsDirty;
            cancelItem.Enabled = this._collection.IsDirty;
        }
        private void ResetChanges_Click(object sender, ItemClickEventArgs e)
        {
            this._collection.RejectChanges();
            saveItem.Enabled = this._collection.IsDirty;
            // The Reject item is switched with Save, as on ListChanged; the Tools menu stays usable.
            cancelItem.Enabled = this._collection.IsDirty;
        }

        private void FormEditBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Windows shutdown and Task Manager closes skip the prompt, and unsaved changes are
            // dropped.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }

            if (e.CloseReason == CloseReason.TaskManagerClosing)
            {
                return;
            }

            if (this._collection == null)
            {
                return;
            }

            if (this._collection.IsDirty == false)
            {
                return;
            }

            if(this._collection.HasData == false && this._collection.IsDirty == false)
            {
                return;
            }

           // Reached only with a dirty collection.
           DialogResult result = XtraMessageBox.Show(this, 

               "Do you want to save before closing the entity management window ?", 
               
               this.Text,

               MessageBoxButtons.YesNoCancel, 

               MessageBoxIcon.Question);

            switch (result)
            {
                case DialogResult.Yes:
                    // Yes closes only if the save cleared IsDirty; otherwise the close is
                    // cancelled so the changes are not lost.
                    Save();
                    if (this._collection.IsDirty)
                        CancelClose(e);
                    return;

                case DialogResult.No:
                    // No closes without saving and without rejecting the changes.
                    return;

                case DialogResult.Cancel:
                    CancelClose(e);
                    return;
            }
        }

        private void CancelClose(CancelEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditBase));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMain = new DevExpress.XtraBars.Bar();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.cancelItem = new DevExpress.XtraBars.BarButtonItem();
            this.reloadItem = new DevExpress.XtraBars.BarButtonItem();
            this.optionsItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubFile = new DevExpress.XtraBars.BarSubItem();
            this.toolsMenu = new DevExpress.XtraBars.BarSubItem();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barCurrentIndexStatic = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.destinationDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.destinationDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.imageListThemePreview = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMain,
            this.barMenu,
            this.barStatus});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.destinationDockControl1);
            this.barManager.DockControls.Add(this.destinationDockControl2);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubFile,
            this.saveItem,
            this.closeItem,
            this.toolsMenu,
            this.exportItem,
            this.cancelItem,
            this.reloadItem,
            this.barCurrentIndexStatic,
            this.printItem,
            this.optionsItem});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 11;
            this.barManager.StatusBar = this.barStatus;
            // 
            // barMain
            // 
            this.barMain.BarName = "Main menu";
            this.barMain.DockCol = 0;
            this.barMain.DockRow = 1;
            this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.reloadItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem, true)});
            this.barMain.Text = "Main menu";
            // 
            // printItem
            // 
            this.printItem.Caption = "Print";
            this.printItem.Id = 9;
            this.printItem.ImageIndex = 6;
            this.printItem.Name = "printItem";
            // 
            // saveItem
            // 
            this.saveItem.Caption = "Save";
            this.saveItem.Id = 1;
            this.saveItem.ImageIndex = 10;
            this.saveItem.Name = "saveItem";
            this.saveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_Click);
            // 
            // exportItem
            // 
            this.exportItem.Caption = "Export";
            this.exportItem.Id = 4;
            this.exportItem.ImageIndex = 9;
            this.exportItem.Name = "exportItem";
            // 
            // cancelItem
            // 
            this.cancelItem.Caption = "Reject changes";
            this.cancelItem.Id = 5;
            this.cancelItem.ImageIndex = 11;
            this.cancelItem.Name = "cancelItem";
            this.cancelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetChanges_Click);
            // 
            // reloadItem
            // 
            this.reloadItem.Caption = "Reload";
            this.reloadItem.Id = 6;
            this.reloadItem.ImageIndex = 29;
            this.reloadItem.Name = "reloadItem";
            // 
            // optionsItem
            // 
            this.optionsItem.Caption = "Options";
            this.optionsItem.Id = 10;
            this.optionsItem.ImageIndex = 0;
            this.optionsItem.Name = "optionsItem";
            // 
            // closeItem
            // 
            this.closeItem.Caption = "Close";
            this.closeItem.Id = 2;
            this.closeItem.ImageIndex = 22;
            this.closeItem.Name = "closeItem";
            this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Close_Click);
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main Menu bar";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenu)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main Menu bar";
            // 
            // barSubFile
            // 
            this.barSubFile.Caption = "File";
            this.barSubFile.Id = 0;
            this.barSubFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem, true)});
            this.barSubFile.Name = "barSubFile";
            // 
            // toolsMenu
            // 
            this.toolsMenu.Caption = "Tools";
            this.toolsMenu.Id = 3;
            this.toolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.reloadItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsItem)});
            this.toolsMenu.Name = "toolsMenu";
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCurrentIndexStatic)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "Status bar";
            // 
            // barCurrentIndexStatic
            // 
            this.barCurrentIndexStatic.Caption = "Count 0 / 0";
            this.barCurrentIndexStatic.Id = 8;
            this.barCurrentIndexStatic.Name = "barCurrentIndexStatic";
            this.barCurrentIndexStatic.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            // 
            // imageListThemePreview
            // 
            this.imageListThemePreview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListThemePreview.ImageStream")));
            this.imageListThemePreview.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListThemePreview.Images.SetKeyName(0, "Image0");
            this.imageListThemePreview.Images.SetKeyName(1, "Image1");
            this.imageListThemePreview.Images.SetKeyName(2, "Image2");
            this.imageListThemePreview.Images.SetKeyName(3, "Image3");
            this.imageListThemePreview.Images.SetKeyName(4, "Image4");
            // 
            // FormEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(426, 361);
            this.Controls.Add(this.destinationDockControl1);
            this.Controls.Add(this.destinationDockControl2);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormEditBase";
            this.Text = "FormEditBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditBase_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Bar barMain;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl destinationDockControl1;
        private DevExpress.XtraBars.BarDockControl destinationDockControl2;
        private DevExpress.XtraBars.BarSubItem barSubFile;
        private System.Windows.Forms.ImageList imageListThemePreview;
         
         /// <summary>
         /// printItem, exportItem, reloadItem and optionsItem get no ItemClick handler here. Being
         /// internal, they can be wired by derived forms.
         /// </summary>
         internal DevExpress.XtraBars.BarManager barManager;
        internal DevExpress.XtraBars.BarSubItem toolsMenu;
        internal DevExpress.XtraBars.BarButtonItem saveItem;
        internal DevExpress.XtraBars.BarButtonItem closeItem;
        internal DevExpress.XtraBars.BarButtonItem cancelItem;
        internal DevExpress.XtraBars.BarButtonItem reloadItem;
        private DevExpress.XtraBars.BarStaticItem barCurrentIndexStatic;
        private DevExpress.Utils.ImageCollection imageCollection;
        internal DevExpress.XtraBars.BarButtonItem exportItem;
        internal DevExpress.XtraBars.BarButtonItem printItem;
        internal DevExpress.XtraBars.BarButtonItem optionsItem;


    }
}

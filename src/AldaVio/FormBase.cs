/*
 * Builds a form whose DevExpress BarManager holds a main menu bar, a toolbar and a status bar.
 * InitializeComponent creates the items and registers them with the manager, then links the same
 * items into the toolbar and into the fileMenu and ToolsMenu submenus. Captions and names come
 * from ResourceLookup.StringTable by numeric key.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace AldaVio
{
    public class FormBase : XtraForm
    {
        private IContainer components;

        private Bar toolBar;

        private Bar mainMenuBar;

        private Bar statusBar;

        private BarDockControl barDockControl1;

        private BarDockControl barDockControl2;

        private BarDockControl barDockControl3;

        private BarDockControl barDockControl4;

        private BarSubItem fileMenu;

        private ImageList imageList;

        internal DevExpress.XtraBars.BarManager BarManager;

        internal BarSubItem ToolsMenu;

        internal BarButtonItem NewItem;

        internal BarButtonItem SaveItem;

        internal BarButtonItem ExportItem;

        internal BarButtonItem HelpItem;

        private BarStaticItem statusItem;

        private ImageCollection imageCollection;

        internal BarButtonItem ExitItem;

        public FormBase()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The BarManager, the image collection and the image list were created with the components
        /// container, so disposing the container releases them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the setup so the bars are processed only once all links
        /// are set. MaxItemId of 9 stays above the highest item Id, which is 8.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBase));
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new Bar();
            this.NewItem = new BarButtonItem();
            this.ExitItem = new BarButtonItem();
            this.ExportItem = new BarButtonItem();
            this.HelpItem = new BarButtonItem();
            this.SaveItem = new BarButtonItem();
            this.mainMenuBar = new Bar();
            this.fileMenu = new BarSubItem();
            this.ToolsMenu = new BarSubItem();
            this.statusBar = new Bar();
            this.statusItem = new BarStaticItem();
            this.barDockControl1 = new BarDockControl();
            this.barDockControl2 = new BarDockControl();
            this.barDockControl3 = new BarDockControl();
            this.barDockControl4 = new BarDockControl();
            this.imageCollection = new ImageCollection(this.components);
            this.imageList = new ImageList(this.components);
            ((ISupportInitialize)this.BarManager).BeginInit();
            ((ISupportInitialize)this.imageCollection).BeginInit();
            this.SuspendLayout();

            this.BarManager.Bars.AddRange(new Bar[]
            {
                this.toolBar,
                this.mainMenuBar,
                this.statusBar
            });
            this.BarManager.DockControls.Add(this.barDockControl1);
            this.BarManager.DockControls.Add(this.barDockControl2);
            this.BarManager.DockControls.Add(this.barDockControl3);
            this.BarManager.DockControls.Add(this.barDockControl4);
            this.BarManager.Form = this;
            this.BarManager.Images = this.imageCollection;
            this.BarManager.Items.AddRange(new BarItem[]
            {
                this.fileMenu,
                this.NewItem,
                this.SaveItem,
                this.ToolsMenu,
                this.ExitItem,
                this.ExportItem,
                this.HelpItem,
                this.statusItem
            });
            this.BarManager.MainMenu = this.mainMenuBar;
            this.BarManager.MaxItemId = 9;
            this.BarManager.StatusBar = this.statusBar;

            this.toolBar.BarName = ResourceLookup.StringTable.GetString(6912);
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 1;
            this.toolBar.DockStyle = BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.NewItem),
                new LinkPersistInfo(this.ExitItem, true),
                new LinkPersistInfo(this.ExportItem, true),
                new LinkPersistInfo(this.HelpItem, true),
                new LinkPersistInfo(this.SaveItem, true)
            });
            this.toolBar.Text = ResourceLookup.StringTable.GetString(6926);

            this.NewItem.Caption = ResourceLookup.StringTable.GetString(6940);
            this.NewItem.Id = 1;
            this.NewItem.ImageIndex = 10;
            this.NewItem.Name = ResourceLookup.StringTable.GetString(6952);

            this.ExitItem.Caption = ResourceLookup.StringTable.GetString(6968);
            this.ExitItem.Id = 4;
            this.ExitItem.ImageIndex = 9;
            this.ExitItem.Name = ResourceLookup.StringTable.GetString(6982);

            this.ExportItem.Caption = ResourceLookup.StringTable.GetString(7000);
            this.ExportItem.Id = 5;
            this.ExportItem.ImageIndex = 11;
            this.ExportItem.Name = ResourceLookup.StringTable.GetString(7012);

            this.HelpItem.Caption = ResourceLookup.StringTable.GetString(7028);
            this.HelpItem.Id = 6;
            this.HelpItem.ImageIndex = 29;
            this.HelpItem.Name = ResourceLookup.StringTable.GetString(7046);

            this.SaveItem.Caption = ResourceLookup.StringTable.GetString(7068);
            this.SaveItem.Id = 2;
            this.SaveItem.ImageIndex = 22;
            this.SaveItem.Name = ResourceLookup.StringTable.GetString(7080);

            this.mainMenuBar.BarName = ResourceLookup.StringTable.GetString(7096);
            this.mainMenuBar.DockCol = 0;
            this.mainMenuBar.DockRow = 0;
            this.mainMenuBar.DockStyle = BarDockStyle.Top;
            this.mainMenuBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.fileMenu),
                new LinkPersistInfo(this.ToolsMenu)
            });
            this.mainMenuBar.OptionsBar.MultiLine = true;
            this.mainMenuBar.OptionsBar.UseWholeRow = true;
            this.mainMenuBar.Text = ResourceLookup.StringTable.GetString(7118);

            this.fileMenu.Caption = ResourceLookup.StringTable.GetString(7140);
            this.fileMenu.Id = 0;
            this.fileMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.NewItem),
                new LinkPersistInfo(this.ExitItem, true),
                new LinkPersistInfo(this.SaveItem, true)
            });
            this.fileMenu.Name = ResourceLookup.StringTable.GetString(7152);

            this.ToolsMenu.Caption = ResourceLookup.StringTable.GetString(7178);
            this.ToolsMenu.Id = 3;
            this.ToolsMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.ExportItem),
                new LinkPersistInfo(this.HelpItem, true)
            });
            this.ToolsMenu.Name = ResourceLookup.StringTable.GetString(7190);

            this.statusBar.BarName = ResourceLookup.StringTable.GetString(7206);
            this.statusBar.CanDockStyle = BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.statusItem)
            });
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = ResourceLookup.StringTable.GetString(7230);

            this.statusItem.Caption = ResourceLookup.StringTable.GetString(7254);
            this.statusItem.Id = 8;
            this.statusItem.Name = ResourceLookup.StringTable.GetString(7282);
            this.statusItem.TextAlignment = StringAlignment.Near;

            this.imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceLookup.StringTable.GetString(7312));

            this.imageList.ImageStream = (ImageListStreamer)resources.GetObject(ResourceLookup.StringTable.GetString(7372));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, ResourceLookup.StringTable.GetString(7420));
            this.imageList.Images.SetKeyName(1, ResourceLookup.StringTable.GetString(7458));
            this.imageList.Images.SetKeyName(2, ResourceLookup.StringTable.GetString(7514));
            this.imageList.Images.SetKeyName(3, ResourceLookup.StringTable.GetString(7552));
            this.imageList.Images.SetKeyName(4, ResourceLookup.StringTable.GetString(7596));

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(503, 264);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = ResourceLookup.StringTable.GetString(7618);
            this.Text = ResourceLookup.StringTable.GetString(7638);
            ((ISupportInitialize)this.BarManager).EndInit();
            ((ISupportInitialize)this.imageCollection).EndInit();
            this.ResumeLayout(false);
        }
    }
}

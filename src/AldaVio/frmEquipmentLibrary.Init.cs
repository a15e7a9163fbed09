using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AldaVio.Equipment_Library;
using AldaVio.GlobalDataAccess;
using ShapeLibrary;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Opens the library window on the workspace's equipment and community databases.
        /// </summary>
        public frmEquipmentLibrary(Workspace workspace)
        {
            this.workspace = workspace;
            // InitializeComponent must run before every line below, because it creates each
            // control and collection they use.
            InitializeComponent();

            this.libraryHelpers = new EquipmentLibraryHelpers(workspace);
            this.checkForUpdatesForm = new SyroTia.frmCheckForUpdates(workspace);
            // The form holds the workspace's collection rather than one of its own, so OnSaveClick
            // saves the shared instance.
            this.manufacturersCollection = workspace.DataAccess.GlobalManufacturersCollection;
            // The connection names can only be set after InitializeComponent, which creates the
            // three collections. All three use the workspace's global equipment connection.
            this.equipmentCollection.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            this.equipmentCollection2.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            this.allEquipmentCollection.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            this.Icon = workspace.ProgramIcon;

            LoadStockShapes();
            PopulateLibrary();
            PopulateSkinList();
            // Mono raises Load from inside CreateHandle, before the form records its creating
            // thread; InvokeRequired then answers false there and libraryWorker's Invoke calls
            // would run on the worker. A handle made here, on the UI thread, marshals them.
            CreateHandle();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new AldaVio.ucButtonMap(this.components);
            this.mainMenu = new DevExpress.XtraBars.Bar();
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.fileMenu = new DevExpress.XtraBars.BarSubItem();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.toolsMenu = new DevExpress.XtraBars.BarSubItem();
            this.helpMenu = new DevExpress.XtraBars.BarSubItem();
            this.newEquipmentItem = new DevExpress.XtraBars.BarButtonItem();
            this.newManufacturerItem = new DevExpress.XtraBars.BarButtonItem();
            this.editItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsItem = new DevExpress.XtraBars.BarButtonItem();
            this.discardItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.openFolderItem = new DevExpress.XtraBars.BarButtonItem();
            this.exitItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearCellsItem = new DevExpress.XtraBars.BarButtonItem();
            this.fillDownItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectInputsItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectOutputsItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearSelectionItem = new DevExpress.XtraBars.BarButtonItem();
            this.renumberItem = new DevExpress.XtraBars.BarButtonItem();
            this.addPortsItem = new DevExpress.XtraBars.BarButtonItem();
            this.importItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportCommunityItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.manufacturersItem = new DevExpress.XtraBars.BarButtonItem();
            this.connectorsItem = new DevExpress.XtraBars.BarButtonItem();
            this.signalTypesItem = new DevExpress.XtraBars.BarButtonItem();
            this.libraryItem = new DevExpress.XtraBars.BarButtonItem();
            this.syncItem = new DevExpress.XtraBars.BarButtonItem();
            this.settingsItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpItem = new DevExpress.XtraBars.BarButtonItem();
            this.tipItem = new DevExpress.XtraBars.BarButtonItem();
            this.checkUpdatesItem = new DevExpress.XtraBars.BarButtonItem();
            this.infoItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutItem = new DevExpress.XtraBars.BarButtonItem();
            this.skinEditItem = new DevExpress.XtraBars.BarEditItem();
            this.skinComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.progressItem = new DevExpress.XtraBars.BarEditItem();
            this.progressBarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.searchTextBox = new DevExpress.XtraEditors.TextEdit();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.filterCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.defaultCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.lockCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.selectAllCheck = new DevExpress.XtraEditors.CheckEdit();
            this.messagePanel = new DevExpress.XtraLayout.LayoutControlItem();
            this.messageLayout = new DevExpress.XtraLayout.LayoutControl();
            this.messageLayoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.messageContent = new DevExpress.XtraEditors.PanelControl();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.equipmentTabs = new DevExpress.XtraTab.XtraTabControl();
            this.equipmentTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.detailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.signalsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.graphicsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.previewTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.equipmentGrid = new DevExpress.XtraGrid.GridControl();
            this.equipmentGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pictureEditor = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.equipmentButtonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.addButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.copyButton = new DevExpress.XtraEditors.SimpleButton();
            this.cloneButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.detailsGrid = new DevExpress.XtraVerticalGrid.VGridControl();
            this.browseButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.shapesRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.supportFileRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.libraryFileRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.documentFileRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.inputsGrid = new DevExpress.XtraGrid.GridControl();
            this.inputsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.outputsGrid = new DevExpress.XtraGrid.GridControl();
            this.outputsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.primaryLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.secondaryLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.signalsPanel = new DevExpress.XtraEditors.PanelControl();
            this.inputsSpin = new DevExpress.XtraEditors.SpinEdit();
            this.outputsSpin = new DevExpress.XtraEditors.SpinEdit();
            this.portsCopyEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.labelButtonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.helpButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.titleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.importButton = new DevExpress.XtraEditors.SimpleButton();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.propertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.locationsButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.bodyColorButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.creationModeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.basicTab = new DevExpress.XtraTab.XtraTabPage();
            this.detailsTab = new DevExpress.XtraTab.XtraTabPage();
            this.graphicsTab = new DevExpress.XtraTab.XtraTabPage();
            this.previewTab = new DevExpress.XtraTab.XtraTabPage();
            this.shapesGrid = new DevExpress.XtraGrid.GridControl();
            this.shapesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.shapeTree = new DevExpress.XtraTreeList.TreeList();
            this.shapeGridA = new DevExpress.XtraGrid.GridControl();
            this.shapeGridAView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.shapeGridB = new DevExpress.XtraGrid.GridControl();
            this.shapeGridBView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navigationTree = new DevExpress.XtraTreeList.TreeList();
            this.symbolGrid = new DevExpress.XtraGrid.GridControl();
            this.equipmentView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.optionsPanel = new DevExpress.XtraEditors.PanelControl();
            this.previewToolsPanel = new DevExpress.XtraEditors.PanelControl();
            this.viewSelector = new DevExpress.XtraEditors.RadioGroup();
            this.previewPopupEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.editorPopup = new DevExpress.XtraEditors.PopupContainerControl();
            this.drawingControl = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.drawingControl2 = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.equipmentBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.equipmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.inputsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.outputsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.symbolBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.shapesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.signalTypesSource = new System.Windows.Forms.BindingSource(this.components);
            this.connectorsSource = new System.Windows.Forms.BindingSource(this.components);
            this.inputShapeSource = new System.Windows.Forms.BindingSource(this.components);
            this.outputShapeSource = new System.Windows.Forms.BindingSource(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.previewTimer = new System.Windows.Forms.Timer(this.components);
            this.startupTimer = new System.Windows.Forms.Timer(this.components);
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.libraryWorker = new System.ComponentModel.BackgroundWorker();
            this.previewWorker = new System.ComponentModel.BackgroundWorker();
            this.symbolWorker = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.equipmentCollection = new AldaVio.GlobalDataAccess.EquipmentCollection();
            this.allEquipmentCollection = new AldaVio.GlobalDataAccess.EquipmentCollection();
            this.equipmentCollection2 = new AldaVio.GlobalDataAccess.EquipmentCollection();
            this.stockShapes = new System.Collections.Generic.List<StockShapesInfo>();
            this.equipmentList = new System.Collections.Generic.List<ShapeLibrary.Symbol>();
            this.inputShapes = new System.Collections.Generic.List<ShapeFileInfo>();
            this.outputShapes = new System.Collections.Generic.List<ShapeFileInfo>();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentBindingSource2)).BeginInit();
            this.equipmentTabs.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.SuspendLayout();
            this.equipmentBindingSource2.DataSource = this.equipmentCollection;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.mainMenu, this.toolBar, this.statusBar });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.fileMenu, this.editMenu, this.toolsMenu, this.helpMenu,
                this.newEquipmentItem, this.newManufacturerItem, this.editItem, this.saveAsItem, this.discardItem,
                this.deleteItem, this.exportItem, this.openFolderItem, this.exitItem, this.closeItem,
                this.clearCellsItem, this.fillDownItem, this.selectAllItem, this.selectInputsItem, this.selectOutputsItem,
                this.clearSelectionItem, this.renumberItem, this.addPortsItem, this.importItem,
                this.exportCommunityItem, this.refreshItem, this.manufacturersItem, this.connectorsItem,
                this.signalTypesItem, this.libraryItem, this.syncItem, this.settingsItem, this.helpItem,
                this.tipItem, this.checkUpdatesItem, this.infoItem, this.aboutItem, this.skinEditItem,
                this.progressItem, this.statusBarItem });
            this.barManager.MainMenu = this.mainMenu;
            this.barManager.StatusBar = this.statusBar;
            this.barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleEmptyClick);
            // 
            // mainMenu
            // 
            this.mainMenu.BarName = "mainMenu";
            this.mainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.fileMenu),
                new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
                new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenu),
                new DevExpress.XtraBars.LinkPersistInfo(this.helpMenu) });
            // 
            // toolBar
            // 
            this.toolBar.BarName = "toolBar";
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.DockRow = 1;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.newEquipmentItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.newManufacturerItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.editItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.skinEditItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.closeItem) });
            // 
            // statusBar
            // 
            this.statusBar.BarName = "statusBar";
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.statusBarItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.progressItem) });
            // 
            // menus
            // 
            this.fileMenu.Caption = "&File";
            this.fileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.newEquipmentItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.newManufacturerItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.editItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.saveAsItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.discardItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.openFolderItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exitItem) });
            this.editMenu.Caption = "&Edit";
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.clearCellsItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.fillDownItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.selectAllItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.selectInputsItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.selectOutputsItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.clearSelectionItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.renumberItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.addPortsItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.importItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportCommunityItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem) });
            this.toolsMenu.Caption = "&Tools";
            this.toolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.manufacturersItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.connectorsItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.signalTypesItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.libraryItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.syncItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.settingsItem) });
            this.helpMenu.Caption = "&Help";
            this.helpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.helpItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.tipItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.checkUpdatesItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.infoItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.aboutItem) });
            // 
            // bar items
            // 
            this.newEquipmentItem.Caption = "New Equipment";
            this.newEquipmentItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToolbarItemClick);
            this.newManufacturerItem.Caption = "New Manufacturer";
            this.newManufacturerItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnReloadItemClick);
            this.editItem.Caption = "Save";
            this.editItem.Enabled = false;
            this.editItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveClick);
            this.saveAsItem.Caption = "Save Equipment As...";
            this.saveAsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveEquipmentAsClick);
            this.discardItem.Caption = "Discard Changes";
            this.discardItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DiscardEquipmentChanges);
            this.deleteItem.Caption = "Delete";
            this.deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditActionClick);
            this.exportItem.Caption = "Export Block...";
            this.exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportEquipmentBlock);
            this.openFolderItem.Caption = "Open Export Folder";
            this.openFolderItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHelpItemClick2);
            this.exitItem.Caption = "E&xit";
            this.exitItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenForm);
            this.closeItem.Caption = "Close";
            this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshRequested);
            this.clearCellsItem.Caption = "Clear Selected Cells";
            this.clearCellsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearActiveTabCells);
            this.fillDownItem.Caption = "Fill Down";
            this.fillDownItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FillActiveTabCells);
            this.selectAllItem.Caption = "Select All Signals";
            this.selectAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllRows);
            this.selectInputsItem.Caption = "Select All Inputs";
            this.selectInputsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllInputs);
            this.selectOutputsItem.Caption = "Select All Outputs";
            this.selectOutputsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllOutputs);
            this.clearSelectionItem.Caption = "Clear Selection";
            this.clearSelectionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearSelections);
            this.renumberItem.Caption = "Renumber Pins and Save";
            this.renumberItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ConfirmAndSaveEquipment);
            this.addPortsItem.Caption = "Add Ports...";
            this.addPortsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddPortsClick);
            this.importItem.Caption = "Import into Project";
            this.importItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveEquipment);
            this.exportCommunityItem.Caption = "Export to Community";
            this.exportCommunityItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEquipmentSelected);
            this.refreshItem.Caption = "Check Community Library";
            this.refreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PollWorker);
            this.manufacturersItem.Caption = "Manufacturers";
            this.manufacturersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenManufacturersGrid);
            this.connectorsItem.Caption = "Connectors";
            this.connectorsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenConnectorsGrid);
            this.signalTypesItem.Caption = "Signal Types";
            this.signalTypesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSignalTypesClick);
            this.libraryItem.Caption = "Symbol Library...";
            this.libraryItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenLibraryClick);
            this.syncItem.Caption = "Synchronize Equipment...";
            this.syncItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSyncEquipmentClick);
            this.settingsItem.Caption = "Settings...";
            this.settingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSettingsItemClick);
            this.helpItem.Caption = "Help";
            this.helpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHelpItemClick);
            this.tipItem.Caption = "Tip of the Day";
            this.tipItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTipItemClick);
            this.checkUpdatesItem.Caption = "Check for Updates...";
            this.checkUpdatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCheckUpdatesClick);
            this.infoItem.Caption = "Information";
            this.infoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowInfoMessage);
            this.aboutItem.Caption = "About";
            this.aboutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAboutItemClick);
            this.skinEditItem.Caption = "Skin";
            this.skinEditItem.Edit = this.skinComboBox;
            this.skinEditItem.Width = 120;
            this.skinEditItem.EditValueChanged += new System.EventHandler(this.OnSkinChanged);
            this.skinEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveItemClick);
            this.progressItem.Edit = this.progressBarEdit;
            this.progressItem.Width = 120;
            this.progressItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBlankItemClick);
            this.statusBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddItemClick);
            // 
            // alertControl, defaultLookAndFeel
            // 
            this.alertControl.FormLocation = DevExpress.XtraBars.Alerter.AlertFormLocation.BottomRight;
            // 
            // topPanel: title, search box and library source check boxes
            // 
            this.topPanel.Controls.Add(this.titleLabel);
            this.topPanel.Controls.Add(this.searchTextBox);
            this.topPanel.Controls.Add(this.actionButton);
            this.topPanel.Controls.Add(this.filterCheckEdit);
            this.topPanel.Controls.Add(this.defaultCheckBox);
            this.topPanel.Controls.Add(this.lockCheckBox);
            this.topPanel.Controls.Add(this.selectAllCheck);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1000, 36);
            this.titleLabel.Location = new System.Drawing.Point(8, 10);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(150, 16);
            this.searchTextBox.Location = new System.Drawing.Point(165, 7);
            this.searchTextBox.Name = ResourceLookup.StringTable.GetString(51452);
            this.searchTextBox.Size = new System.Drawing.Size(200, 20);
            this.searchTextBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.actionButton.Location = new System.Drawing.Point(370, 6);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(75, 22);
            this.actionButton.Text = "Search";
            this.actionButton.Click += new System.EventHandler(this.RunSearch);
            this.filterCheckEdit.Location = new System.Drawing.Point(455, 8);
            this.filterCheckEdit.Name = "filterCheckEdit";
            this.filterCheckEdit.Properties.Caption = "Sort Pins";
            this.filterCheckEdit.Size = new System.Drawing.Size(100, 19);
            this.filterCheckEdit.CheckedChanged += new System.EventHandler(this.SaveSettings);
            this.defaultCheckBox.Location = new System.Drawing.Point(560, 8);
            this.defaultCheckBox.Name = "defaultCheckBox";
            this.defaultCheckBox.Properties.Caption = "Project Library";
            this.defaultCheckBox.Size = new System.Drawing.Size(110, 19);
            this.defaultCheckBox.CheckedChanged += new System.EventHandler(this.ApplyEquipmentFilter);
            this.defaultCheckBox.CheckedChanged += new System.EventHandler(this.RefreshBindings);
            this.lockCheckBox.Location = new System.Drawing.Point(675, 8);
            this.lockCheckBox.Name = "lockCheckBox";
            this.lockCheckBox.Properties.Caption = "Community Library";
            this.lockCheckBox.Properties.ReadOnly = true;
            this.lockCheckBox.Size = new System.Drawing.Size(130, 19);
            this.lockCheckBox.CheckedChanged += new System.EventHandler(this.RefreshBindings);
            this.selectAllCheck.Location = new System.Drawing.Point(810, 8);
            this.selectAllCheck.Name = "selectAllCheck";
            this.selectAllCheck.Properties.Caption = "Live Preview";
            this.selectAllCheck.Size = new System.Drawing.Size(110, 19);
            // 
            // messagePanel: status text and the community import/export buttons
            // 
            this.messageLayout.Controls.Add(this.statusLabel);
            this.messageLayout.Controls.Add(this.messageContent);
            this.messageLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.messageLayout.Name = "messageLayout";
            this.messageLayout.Root = this.messageLayoutRoot;
            this.messageLayout.Size = new System.Drawing.Size(1000, 34);
            this.messageLayoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.messagePanel });
            this.messageLayoutRoot.TextVisible = false;
            this.messagePanel.Control = this.messageContent;
            this.messagePanel.ContentVisible = false;
            this.messagePanel.TextVisible = false;
            this.messageContent.Controls.Add(this.saveButton);
            this.messageContent.Controls.Add(this.cancelButton2);
            this.messageContent.Location = new System.Drawing.Point(500, 0);
            this.messageContent.Name = "messageContent";
            this.messageContent.Size = new System.Drawing.Size(500, 34);
            this.statusLabel.Location = new System.Drawing.Point(8, 9);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(400, 16);
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(260, 6);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(110, 22);
            this.saveButton.Text = "Export to Community";
            this.saveButton.Click += new System.EventHandler(this.OnEquipmentSelected);
            this.cancelButton2.Enabled = false;
            this.cancelButton2.Location = new System.Drawing.Point(380, 6);
            this.cancelButton2.Name = "cancelButton2";
            this.cancelButton2.Size = new System.Drawing.Size(110, 22);
            this.cancelButton2.Text = "Import into Project";
            this.cancelButton2.Click += new System.EventHandler(this.SaveEquipment);
            // 
            // equipmentTabs
            // 
            this.equipmentTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equipmentTabs.Name = "equipmentTabs";
            this.equipmentTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.equipmentTabPage, this.detailsTabPage, this.signalsTabPage, this.graphicsTabPage, this.previewTabPage });
            this.equipmentTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.UpdateTipItemOnTabChange);
            this.equipmentTabs.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnTabPageChanging);
            this.equipmentTabPage.Controls.Add(this.equipmentGrid);
            this.equipmentTabPage.Controls.Add(this.equipmentButtonsPanel);
            this.equipmentTabPage.Name = ResourceLookup.StringTable.GetString(52128);
            this.equipmentTabPage.Text = "Equipment";
            this.detailsTabPage.Controls.Add(this.detailsGrid);
            this.detailsTabPage.Name = "detailsTabPage";
            this.detailsTabPage.Text = "Details";
            this.signalsTabPage.Controls.Add(this.outputsGrid);
            this.signalsTabPage.Controls.Add(this.inputsGrid);
            this.signalsTabPage.Controls.Add(this.signalsPanel);
            this.signalsTabPage.Name = ResourceLookup.StringTable.GetString(52154);
            this.signalsTabPage.Text = "Signals";
            this.graphicsTabPage.Controls.Add(this.mainTabControl);
            this.graphicsTabPage.Controls.Add(this.creationModeGroup);
            this.graphicsTabPage.Controls.Add(this.propertyGrid);
            this.graphicsTabPage.Name = "graphicsTabPage";
            this.graphicsTabPage.Text = "Graphics";
            this.previewTabPage.Controls.Add(this.drawingControl);
            this.previewTabPage.Controls.Add(this.previewToolsPanel);
            this.previewTabPage.Controls.Add(this.optionsPanel);
            this.previewTabPage.Name = "previewTabPage";
            this.previewTabPage.Text = "Preview";
            // 
            // equipmentGrid: the library list, with its hidden internal columns
            // 
            this.equipmentGrid.DataSource = this.equipmentBindingSource2;
            this.equipmentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equipmentGrid.MainView = this.equipmentGridView;
            this.equipmentGrid.Name = "equipmentGrid";
            this.equipmentGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.pictureEditor });
            this.equipmentGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnEquipmentMouseNoOp);
            this.equipmentGridView.Name = "equipmentGridView";
            this.equipmentGridView.ColumnPanelRowHeight = 90;
            this.equipmentGridView.OptionsBehavior.Editable = false;
            this.equipmentGridView.OptionsSelection.MultiSelect = true;
            this.equipmentGridView.Columns.AddVisible(this.equipmentCollection.Query.EquipmentName.ToString());
            this.equipmentGridView.Columns.AddVisible(this.equipmentCollection.Query.EquipmentDescription.ToString());
            this.equipmentGridView.Columns.AddField(this.equipmentCollection.Query.EquipmentGUID.ToString());
            this.equipmentGridView.Columns.AddField(this.equipmentCollection.Query.ModifiedBy.ToString());
            this.equipmentGridView.Columns.AddField(this.equipmentCollection.Query.ModifiedOn.ToString());
            this.equipmentGridView.Columns.AddField(this.equipmentCollection.Query.CreatedOn.ToString());
            this.equipmentGridView.Columns.AddField((string)this.equipmentCollection.Query.ManufacturerID);
            this.equipmentGridView.Columns.AddField((string)this.equipmentCollection.Query.AccessoryOf);
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37032));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37064));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37090));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37118));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37152));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37186));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37220));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37264));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37296));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37310));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37324));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37338));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37352));
            this.equipmentGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(37372));
            this.equipmentGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(37386));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37400));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37428));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37460));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37494));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37526));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37560));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37592));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37624));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37660));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37696));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37722));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37744));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37780));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37814));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37824));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37858));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37884));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37904));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37924));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37954));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(37974));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(38008));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(38038));
            this.equipmentGridView.Columns.AddField(ResourceLookup.StringTable.GetString(39604));
            this.equipmentGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.DrawColumnHeaderStandard);
            this.equipmentButtonsPanel.Controls.Add(this.addButton2);
            this.equipmentButtonsPanel.Controls.Add(this.deleteButton);
            this.equipmentButtonsPanel.Controls.Add(this.copyButton);
            this.equipmentButtonsPanel.Controls.Add(this.cloneButton);
            this.equipmentButtonsPanel.Controls.Add(this.editButton);
            this.equipmentButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.equipmentButtonsPanel.Name = "equipmentButtonsPanel";
            this.equipmentButtonsPanel.Size = new System.Drawing.Size(1000, 34);
            this.addButton2.Location = new System.Drawing.Point(8, 6);
            this.addButton2.Name = "addButton2";
            this.addButton2.Size = new System.Drawing.Size(110, 22);
            this.addButton2.Text = "New Equipment";
            this.addButton2.Click += new System.EventHandler(this.OnNewEquipmentClick);
            this.deleteButton.Location = new System.Drawing.Point(124, 6);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(110, 22);
            this.deleteButton.Text = "Delete";
            this.deleteButton.Click += new System.EventHandler(this.DeleteEquipment);
            this.copyButton.Location = new System.Drawing.Point(240, 6);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(110, 22);
            this.copyButton.Text = "Export Block";
            this.copyButton.Click += new System.EventHandler(this.ExportEquipmentBlock);
            this.cloneButton.Location = new System.Drawing.Point(356, 6);
            this.cloneButton.Name = "cloneButton";
            this.cloneButton.Size = new System.Drawing.Size(110, 22);
            this.cloneButton.Text = "New Manufacturer";
            this.cloneButton.Click += new System.EventHandler(this.OnNewManufacturerClick);
            this.editButton.Location = new System.Drawing.Point(472, 6);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(110, 22);
            this.editButton.Text = "Add Ports";
            this.editButton.Click += new System.EventHandler(this.OnAddPortsClick);
            // 
            // detailsGrid: the current equipment's fields; four path rows browse for a file
            // 
            this.detailsGrid.DataSource = this.equipmentBindingSource2;
            this.detailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsGrid.Name = "detailsGrid";
            this.detailsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.browseButtonEdit });
            this.detailsGrid.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { this.shapesRow, this.supportFileRow, this.libraryFileRow, this.documentFileRow });
            this.detailsGrid.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.UpdateEditButtons);
            this.browseButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BrowseBlockFile);
            this.shapesRow.Name = ResourceLookup.StringTable.GetString(51248);
            this.shapesRow.Properties.RowEdit = this.browseButtonEdit;
            this.supportFileRow.Name = ResourceLookup.StringTable.GetString(51294);
            this.supportFileRow.Properties.FieldName = this.equipmentCollection.Query.BlockRef.ToString();
            this.supportFileRow.Properties.RowEdit = this.browseButtonEdit;
            this.libraryFileRow.Name = ResourceLookup.StringTable.GetString(51342);
            this.libraryFileRow.Properties.RowEdit = this.browseButtonEdit;
            this.documentFileRow.Name = ResourceLookup.StringTable.GetString(51402);
            this.documentFileRow.Properties.RowEdit = this.browseButtonEdit;
            this.AddDetailRows();
            // 
            // inputsGrid (Inputs rows) and outputsGrid (Outputs rows)
            // 
            this.inputsGrid.DataSource = this.inputsBindingSource;
            this.inputsGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.inputsGrid.MainView = this.inputsGridView;
            this.inputsGrid.Name = "inputsGrid";
            this.inputsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.primaryLookUp, this.secondaryLookUp });
            this.inputsGrid.Size = new System.Drawing.Size(500, 400);
            this.inputsGridView.Name = "inputsGridView";
            this.inputsGridView.ColumnPanelRowHeight = 90;
            this.inputsGridView.OptionsSelection.MultiSelect = true;
            this.inputsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.inputsGridView.Columns.AddVisible("Name");
            this.inputsGridView.Columns.AddVisible("Type");
            this.inputsGridView.Columns.AddVisible("PinType");
            this.inputsGridView.Columns.AddVisible("Conn");
            this.inputsGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(38198));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(38222));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(39936));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41730));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41744));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41758));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41772));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41786));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41800));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41828));
            this.inputsGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(51054));
            this.inputsGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(51066));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51078));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51106));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51208));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51236));
            this.inputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(52308));
            this.inputsGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.DrawColumnHeaderCustom);
            this.inputsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnInputsSelectionChanged);
            this.inputsGridView.EndSorting += new System.EventHandler(this.SetInputRowNumbers);
            this.outputsGrid.DataSource = this.outputsBindingSource;
            this.outputsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputsGrid.MainView = this.outputsGridView;
            this.outputsGrid.Name = "outputsGrid";
            this.outputsGridView.Name = "outputsGridView";
            this.outputsGridView.ColumnPanelRowHeight = 90;
            this.outputsGridView.OptionsSelection.MultiSelect = true;
            this.outputsGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.outputsGridView.Columns.AddVisible("Name");
            this.outputsGridView.Columns.AddVisible("Type");
            this.outputsGridView.Columns.AddVisible("PinType");
            this.outputsGridView.Columns.AddVisible("Conn");
            this.outputsGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(38210));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(38246));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(39908));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41730));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41744));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41758));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41772));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41786));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41800));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(41814));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51092));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51130));
            this.outputsGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(51154));
            this.outputsGridView.Columns.AddVisible(ResourceLookup.StringTable.GetString(51166));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(51236));
            this.outputsGridView.Columns.AddField(ResourceLookup.StringTable.GetString(52470));
            this.outputsGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.DrawColumnHeaderCustom);
            this.outputsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnOutputsSelectionChanged);
            this.outputsGridView.EndSorting += new System.EventHandler(this.SetOutputRowNumbers);
            this.primaryLookUp.DataSource = this.signalTypesSource;
            this.primaryLookUp.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnInputButtonPressed);
            this.secondaryLookUp.DataSource = this.connectorsSource;
            this.secondaryLookUp.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnOutputButtonPressed);
            this.inputsBindingSource.CurrentChanged += new System.EventHandler(this.OnPlaceholderEvent);
            // 
            // signalsPanel: move rows, copy ports, select rows by label
            // 
            this.signalsPanel.Controls.Add(this.inputsSpin);
            this.signalsPanel.Controls.Add(this.outputsSpin);
            this.signalsPanel.Controls.Add(this.portsCopyEdit);
            this.signalsPanel.Controls.Add(this.labelButtonsPanel);
            this.signalsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.signalsPanel.Name = "signalsPanel";
            this.signalsPanel.Size = new System.Drawing.Size(1000, 64);
            this.inputsSpin.Location = new System.Drawing.Point(8, 6);
            this.inputsSpin.Name = "inputsSpin";
            this.inputsSpin.Size = new System.Drawing.Size(60, 20);
            this.inputsSpin.Properties.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.OnInputRowSpin);
            this.outputsSpin.Location = new System.Drawing.Point(508, 6);
            this.outputsSpin.Name = "outputsSpin";
            this.outputsSpin.Size = new System.Drawing.Size(60, 20);
            this.outputsSpin.Properties.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.OnOutputRowSpin);
            this.portsCopyEdit.Location = new System.Drawing.Point(200, 6);
            this.portsCopyEdit.Name = "portsCopyEdit";
            this.portsCopyEdit.Properties.Buttons.Clear();
            this.portsCopyEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right) });
            this.portsCopyEdit.Size = new System.Drawing.Size(200, 20);
            this.portsCopyEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.HandleEquipmentButtonPress);
            this.labelButtonsPanel.Controls.Add(this.helpButton);
            this.labelButtonsPanel.Controls.Add(this.backButton);
            this.labelButtonsPanel.Controls.Add(this.nextButton);
            this.labelButtonsPanel.Controls.Add(this.closeButton);
            this.labelButtonsPanel.Controls.Add(this.cancelButton);
            this.labelButtonsPanel.Controls.Add(this.applyButton);
            this.labelButtonsPanel.Controls.Add(this.titleButton);
            this.labelButtonsPanel.Controls.Add(this.addButton);
            this.labelButtonsPanel.Controls.Add(this.importButton);
            this.labelButtonsPanel.Controls.Add(this.resetButton);
            this.labelButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelButtonsPanel.Name = "labelButtonsPanel";
            this.labelButtonsPanel.Size = new System.Drawing.Size(1000, 30);
            this.InitializeLabelButton(this.helpButton, "helpButton", 0);
            this.InitializeLabelButton(this.backButton, "backButton", 1);
            this.InitializeLabelButton(this.nextButton, "nextButton", 2);
            this.InitializeLabelButton(this.closeButton, "closeButton", 3);
            this.InitializeLabelButton(this.cancelButton, "cancelButton", 4);
            this.InitializeLabelButton(this.applyButton, "applyButton", 5);
            this.InitializeLabelButton(this.titleButton, "titleButton", 6);
            this.InitializeLabelButton(this.addButton, "addButton", 7);
            this.InitializeLabelButton(this.importButton, "importButton", 8);
            this.InitializeLabelButton(this.resetButton, "resetButton", 9);
            // 
            // propertyGrid: the display settings of the block, with its two button editors
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.locationsButtonEdit, this.bodyColorButtonEdit });
            this.propertyGrid.Size = new System.Drawing.Size(320, 400);
            this.propertyGrid.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.OnDocumentChanged);
            this.propertyGrid.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.HandleCustomDrawRowValueCell);
            // 
            // creationModeGroup: indexes as SyncCreationModeSelection and UpdateViewOptions read them
            // 
            this.creationModeGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.creationModeGroup.Name = "creationModeGroup";
            this.creationModeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, CreationModes.FunctionalBlock.ToString()),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, CreationModes.ConceptLowDetail.ToString()),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, CreationModes.ConceptHighDetail.ToString()),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(3, CreationModes.MechanicalFrontElevation.ToString()),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(4, MechanicalViewRules.CreateFromDimensions.ToString()),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(5, CreationModes.MechanicalSideElevation.ToString()) });
            this.creationModeGroup.Size = new System.Drawing.Size(600, 60);
            this.creationModeGroup.SelectedIndexChanged += new System.EventHandler(this.UpdateViewOptions);
            // 
            // mainTabControl: one page per shape mode, and the mechanical page
            // 
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.basicTab, this.detailsTab, this.graphicsTab, this.previewTab });
            this.mainTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
            this.mainTabControl.Click += new System.EventHandler(this.HandleEmptyEvent);
            this.basicTab.Controls.Add(this.shapesGrid);
            this.basicTab.Name = ResourceLookup.StringTable.GetString(40052);
            this.basicTab.Text = ShapeModes.StockShape.ToString();
            this.detailsTab.Controls.Add(this.shapeGridA);
            this.detailsTab.Controls.Add(this.shapeTree);
            this.detailsTab.Name = ResourceLookup.StringTable.GetString(40084);
            this.detailsTab.Text = ShapeModes.MappableTerminal.ToString();
            this.graphicsTab.Controls.Add(this.shapeGridB);
            this.graphicsTab.Name = ResourceLookup.StringTable.GetString(40130);
            this.graphicsTab.Text = ShapeModes.CustomShape.ToString();
            this.previewTab.Controls.Add(this.symbolGrid);
            this.previewTab.Controls.Add(this.navigationTree);
            this.previewTab.Name = ResourceLookup.StringTable.GetString(42932);
            this.previewTab.Text = CreationModes.MechanicalFrontElevation.ToString();
            this.shapesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapesGrid.MainView = this.shapesGridView;
            this.shapesGrid.Name = "shapesGrid";
            this.shapesBindingSource.CurrentChanged += new System.EventHandler(this.ApplyDisplayProperties);
            this.shapeTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.shapeTree.Name = "shapeTree";
            this.shapeTree.Size = new System.Drawing.Size(180, 300);
            this.shapeGridA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeGridA.MainView = this.shapeGridAView;
            this.shapeGridA.Name = "shapeGridA";
            this.inputShapeSource.CurrentChanged += new System.EventHandler(this.OnPropertyGridValueChanged);
            this.shapeGridB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeGridB.MainView = this.shapeGridBView;
            this.shapeGridB.Name = "shapeGridB";
            this.outputShapeSource.CurrentChanged += new System.EventHandler(this.OnPropertyGridRowChanged);
            this.navigationTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigationTree.Name = "navigationTree";
            this.navigationTree.Size = new System.Drawing.Size(180, 300);
            this.navigationTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FilterByNodeClick);
            this.symbolGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolGrid.MainView = this.equipmentView;
            this.symbolGrid.Name = "symbolGrid";
            // 
            // preview page: the drawing, the view choice and the pop-up copy of the drawing
            // 
            this.drawingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingControl.Name = "drawingControl";
            this.drawingControl.Click += new System.EventHandler(this.OnPreviewEventNoOp);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(1000, 34);
            this.previewToolsPanel.Controls.Add(this.viewSelector);
            this.previewToolsPanel.Controls.Add(this.previewPopupEdit);
            this.previewToolsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.previewToolsPanel.Name = "previewToolsPanel";
            this.previewToolsPanel.Size = new System.Drawing.Size(1000, 34);
            this.viewSelector.Location = new System.Drawing.Point(8, 4);
            this.viewSelector.Name = "viewSelector";
            this.viewSelector.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "2D"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "3D") });
            this.viewSelector.Size = new System.Drawing.Size(160, 26);
            this.viewSelector.SelectedIndexChanged += new System.EventHandler(this.OnViewSelectionChanged);
            this.previewPopupEdit.Location = new System.Drawing.Point(180, 7);
            this.previewPopupEdit.Name = "previewPopupEdit";
            this.previewPopupEdit.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo));
            this.previewPopupEdit.Properties.PopupControl = this.editorPopup;
            this.previewPopupEdit.Size = new System.Drawing.Size(200, 20);
            this.previewPopupEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            this.previewPopupEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.PrepareDrawingPreview);
            this.previewPopupEdit.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.HandlePreviewClosing);
            this.editorPopup.Controls.Add(this.drawingControl2);
            this.editorPopup.Name = "editorPopup";
            this.editorPopup.Size = new System.Drawing.Size(400, 300);
            this.drawingControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingControl2.Name = "drawingControl2";
            // 
            // binding sources
            // 
            this.equipmentBindingSource2.PositionChanged += new System.EventHandler(this.UpdateStatusBarText);
            // 
            // timers
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.StopRefreshTimer);
            this.previewTimer.Interval = 500;
            this.previewTimer.Tick += new System.EventHandler(this.OnPreviewRefresh);
            this.startupTimer.Interval = 3000;
            this.startupTimer.Tick += new System.EventHandler(this.ShowStartupTip);
            this.statusTimer.Interval = 3000;
            this.statusTimer.Tick += new System.EventHandler(this.OnStatusTimerTick);
            this.updateTimer.Interval = 1000;
            this.updateTimer.Tick += new System.EventHandler(this.OnFormShown);
            // 
            // background workers
            // 
            this.libraryWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.InitializeLibraryWork);
            this.libraryWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HandleIdleEvent);
            this.previewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadEquipmentInBackground);
            this.previewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLibraryLoadCompleted);
            this.symbolWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnLoadDataWork);
            this.symbolWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnNoOpEvent);
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunBackgroundQuery);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkerCompleted);
            // 
            // frmEquipmentLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.equipmentTabs);
            this.Controls.Add(this.messageLayout);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmEquipmentLibrary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.OnLibraryLoad);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Load += new System.EventHandler(this.UpdateStatusBarText);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Activated += new System.EventHandler(this.OnFormActivated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosingSaveSettings);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.equipmentBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.equipmentTabs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One row in the details grid for each column of the equipment table.
        /// </summary>
        private void AddDetailRows()
        {
            // A new Equipment is created only to read the column metadata. Rows follow the
            // metadata order and come after the four fixed rows.
            foreach (EntitySpaces.Interfaces.esColumnMetadata column in new Equipment().es.Meta.Columns)
            {
                // The column whose property name equals supportFileRow's field name is skipped,
                // because that row already shows it. This holds only because AddDetailRows runs
                // after that FieldName is set. Called earlier, the compare could not match and the
                // column would get a second row.
                if (column.PropertyName != this.supportFileRow.Properties.FieldName)
                    this.detailsGrid.Rows.Add(new DevExpress.XtraVerticalGrid.Rows.EditorRow(column.PropertyName));
            }
        }

        /// <summary>
        /// One of the ten buttons that select the signal rows carrying their caption as label.
        /// </summary>
        private void InitializeLabelButton(DevExpress.XtraEditors.SimpleButton button, string name, int index)
        {
            // Buttons sit 90 pixels apart and are 84 wide, leaving a 6-pixel gap. Index 0 starts
            // at x 8; index 9 starts at x 818 and ends at 902, inside the 1000-wide panel.
            button.Location = new System.Drawing.Point(8 + index * 90, 4);
            button.Name = name;
            button.Size = new System.Drawing.Size(84, 22);
            // All ten buttons share one handler, which selects signal rows by matching the
            // button's Text. A caption is therefore also the label it selects, and
            // LoadButtonCaptions fills the captions by the same index.
            button.Click += new System.EventHandler(this.SyncManufacturerRowSelection);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set first in the constructor; it is also passed to the dialogs and the wizard this form
        /// opens.
        /// </summary>
        private Workspace workspace;
        private EquipmentLibraryHelpers libraryHelpers;
        private AldaVio.ucButtonMap barManager;
        private DevExpress.XtraBars.Bar mainMenu;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarSubItem fileMenu;
        private DevExpress.XtraBars.BarSubItem editMenu;
        private DevExpress.XtraBars.BarSubItem toolsMenu;
        private DevExpress.XtraBars.BarSubItem helpMenu;
        private DevExpress.XtraBars.BarButtonItem newEquipmentItem;
        private DevExpress.XtraBars.BarButtonItem newManufacturerItem;
        private DevExpress.XtraBars.BarButtonItem editItem;
        private DevExpress.XtraBars.BarButtonItem saveAsItem;
        private DevExpress.XtraBars.BarButtonItem discardItem;
        private DevExpress.XtraBars.BarButtonItem deleteItem;
        private DevExpress.XtraBars.BarButtonItem exportItem;
        private DevExpress.XtraBars.BarButtonItem openFolderItem;
        private DevExpress.XtraBars.BarButtonItem exitItem;
        private DevExpress.XtraBars.BarButtonItem closeItem;
        private DevExpress.XtraBars.BarButtonItem clearCellsItem;
        private DevExpress.XtraBars.BarButtonItem fillDownItem;
        private DevExpress.XtraBars.BarButtonItem selectAllItem;
        private DevExpress.XtraBars.BarButtonItem selectInputsItem;
        private DevExpress.XtraBars.BarButtonItem selectOutputsItem;
        private DevExpress.XtraBars.BarButtonItem clearSelectionItem;
        private DevExpress.XtraBars.BarButtonItem renumberItem;
        private DevExpress.XtraBars.BarButtonItem addPortsItem;
        private DevExpress.XtraBars.BarButtonItem importItem;
        private DevExpress.XtraBars.BarButtonItem exportCommunityItem;
        private DevExpress.XtraBars.BarButtonItem refreshItem;
        private DevExpress.XtraBars.BarButtonItem manufacturersItem;
        private DevExpress.XtraBars.BarButtonItem connectorsItem;
        private DevExpress.XtraBars.BarButtonItem signalTypesItem;
        private DevExpress.XtraBars.BarButtonItem libraryItem;
        private DevExpress.XtraBars.BarButtonItem syncItem;
        private DevExpress.XtraBars.BarButtonItem settingsItem;
        private DevExpress.XtraBars.BarButtonItem helpItem;
        private DevExpress.XtraBars.BarButtonItem tipItem;
        private DevExpress.XtraBars.BarButtonItem checkUpdatesItem;
        private DevExpress.XtraBars.BarButtonItem infoItem;
        private DevExpress.XtraBars.BarButtonItem aboutItem;
        private DevExpress.XtraBars.BarEditItem skinEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox skinComboBox;
        private DevExpress.XtraBars.BarEditItem progressItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarEdit;
        private DevExpress.XtraBars.BarStaticItem statusBarItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.TextEdit searchTextBox;
        private DevExpress.XtraEditors.SimpleButton actionButton;
        private DevExpress.XtraEditors.CheckEdit filterCheckEdit;
        private DevExpress.XtraEditors.CheckEdit defaultCheckBox;
        private DevExpress.XtraEditors.CheckEdit lockCheckBox;
        private DevExpress.XtraEditors.CheckEdit selectAllCheck;
        private DevExpress.XtraLayout.LayoutControl messageLayout;
        private DevExpress.XtraLayout.LayoutControlGroup messageLayoutRoot;
        private DevExpress.XtraLayout.LayoutControlItem messagePanel;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraEditors.PanelControl messageContent;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton2;
        private DevExpress.XtraTab.XtraTabControl equipmentTabs;
        private DevExpress.XtraTab.XtraTabPage equipmentTabPage;
        private DevExpress.XtraTab.XtraTabPage detailsTabPage;
        private DevExpress.XtraTab.XtraTabPage signalsTabPage;
        private DevExpress.XtraTab.XtraTabPage graphicsTabPage;
        private DevExpress.XtraTab.XtraTabPage previewTabPage;
        private DevExpress.XtraGrid.GridControl equipmentGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView equipmentGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pictureEditor;
        private DevExpress.XtraEditors.PanelControl equipmentButtonsPanel;
        private DevExpress.XtraEditors.SimpleButton addButton2;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton copyButton;
        private DevExpress.XtraEditors.SimpleButton cloneButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraVerticalGrid.VGridControl detailsGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit browseButtonEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow shapesRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow supportFileRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow libraryFileRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow documentFileRow;
        private DevExpress.XtraGrid.GridControl inputsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView inputsGridView;
        private DevExpress.XtraGrid.GridControl outputsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView outputsGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit primaryLookUp;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit secondaryLookUp;
        private DevExpress.XtraEditors.PanelControl signalsPanel;
        private DevExpress.XtraEditors.SpinEdit inputsSpin;
        private DevExpress.XtraEditors.SpinEdit outputsSpin;
        private DevExpress.XtraEditors.ButtonEdit portsCopyEdit;
        private DevExpress.XtraEditors.PanelControl labelButtonsPanel;
        private DevExpress.XtraEditors.SimpleButton helpButton;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private DevExpress.XtraEditors.SimpleButton titleButton;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.SimpleButton importButton;
        private DevExpress.XtraEditors.SimpleButton resetButton;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit locationsButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit bodyColorButtonEdit;
        private DevExpress.XtraEditors.RadioGroup creationModeGroup;
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage basicTab;
        private DevExpress.XtraTab.XtraTabPage detailsTab;
        private DevExpress.XtraTab.XtraTabPage graphicsTab;
        private DevExpress.XtraTab.XtraTabPage previewTab;
        private DevExpress.XtraGrid.GridControl shapesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView shapesGridView;
        private DevExpress.XtraTreeList.TreeList shapeTree;
        private DevExpress.XtraTreeList.Nodes.TreeListNode rootNode;
        private DevExpress.XtraGrid.GridControl shapeGridA;
        private DevExpress.XtraGrid.Views.Grid.GridView shapeGridAView;
        private DevExpress.XtraGrid.GridControl shapeGridB;
        private DevExpress.XtraGrid.Views.Grid.GridView shapeGridBView;
        private DevExpress.XtraTreeList.TreeList navigationTree;
        private DevExpress.XtraGrid.GridControl symbolGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView equipmentView;
        private DevExpress.XtraEditors.PanelControl optionsPanel;
        private DevExpress.XtraEditors.PanelControl previewToolsPanel;
        private DevExpress.XtraEditors.RadioGroup viewSelector;
        private DevExpress.XtraEditors.PopupContainerEdit previewPopupEdit;
        private DevExpress.XtraEditors.PopupContainerControl editorPopup;
        private VectorDraw.Professional.Control.VectorDrawBaseControl drawingControl;
        private VectorDraw.Professional.Control.VectorDrawBaseControl drawingControl2;
        private System.Windows.Forms.BindingSource equipmentBindingSource2;
        private System.Windows.Forms.BindingSource equipmentBindingSource;
        private System.Windows.Forms.BindingSource inputsBindingSource;
        private System.Windows.Forms.BindingSource outputsBindingSource;
        private System.Windows.Forms.BindingSource symbolBindingSource;
        private System.Windows.Forms.BindingSource shapesBindingSource;
        private System.Windows.Forms.BindingSource signalTypesSource;
        private System.Windows.Forms.BindingSource connectorsSource;
        private System.Windows.Forms.BindingSource inputShapeSource;
        private System.Windows.Forms.BindingSource outputShapeSource;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer previewTimer;
        private System.Windows.Forms.Timer startupTimer;
        private System.Windows.Forms.Timer statusTimer;
        private System.Windows.Forms.Timer updateTimer;
        private System.ComponentModel.BackgroundWorker libraryWorker;
        private System.ComponentModel.BackgroundWorker previewWorker;
        private System.ComponentModel.BackgroundWorker symbolWorker;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// This collection is the data source of equipmentBindingSource2, which feeds both
        /// equipmentGrid and detailsGrid. Its Query column names are the field names the grid
        /// columns are looked up by.
        /// </summary>
        private EquipmentCollection equipmentCollection;
        private EquipmentCollection allEquipmentCollection;
        private EquipmentCollection equipmentCollection2;
        /// <summary>
        /// Set from the workspace in the constructor, and saved by OnSaveClick.
        /// </summary>
        private ManufacturersCollection manufacturersCollection;
        private List<StockShapesInfo> stockShapes;
        private List<Symbol> equipmentList;
        private List<ShapeFileInfo> inputShapes;
        private List<ShapeFileInfo> outputShapes;
        private frmManuGrid manuGrid;
        private frmConnectorsGrid frmConnGrid;
        private frmSignalTypes signalTypesForm;
        /// <summary>
        /// Created in the constructor with the workspace.
        /// </summary>
        private SyroTia.frmCheckForUpdates checkForUpdatesForm;
    }
}

/*
 * Loads equipment, signal types and connectors through the workspace's global equipment
 * connection, binds them to the library grids and keeps two drawing previews in step with the
 * current selection. OnLibraryLoad drives startup. In Standard edit mode it binds the grids and
 * property editors, prepares both drawing documents, then starts libraryWorker and, depending on
 * application settings, the preview and symbol workers. In other modes it runs
 * InitializeLibraryWork inline. The flags isInputGridBusy and IsLocked are shared with
 * OnSelectedObjectChanged, which uses them to skip preview redraws during initialization.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using EntitySpaces.Interfaces;
using App.Grid;
using App.Support;
using ShapeLibrary;
using AldaVio.GlobalDataAccess;

namespace AldaVio
{
    /// <summary>
    /// Manages and controls <b>Equipments Library</b> window
    /// </summary>
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        #region Events

        #region Retrieves the data from the DB
        /// <summary>
        /// Retrieves the data from the DB. Is a worker whose main purpose
        /// is not to lock the UI while querying the database.
        /// </summary>
        private void LoadEquipmentInBackground(object sender, DoWorkEventArgs e)
        {
            EquipmentCollection equips = null;
            Int32 savedCount = 0;
            int previewMode;

            // The connection name is assigned before LoadAll so the query runs against the
            // workspace's global equipment connection.
            equips = new EquipmentCollection();
            equips.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            equips.LoadAll();

            // 0 = no previews, 1 = all equipments, 2 = approved equipments only
            previewMode = short.Parse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application,
                ResourceLookup.StringTable.GetString(35610), ResourceLookup.StringTable.GetString(35652)));

            // With mode 0 the worker returns straight after loading, saving nothing and writing no
            // console line.
            if (previewMode == 0)
                return;

            foreach (Equipment e1 in equips)
            {
                // Mode 1 saves every equipment and mode 2 only those whose Approved is true. Any
                // other value, such as 3, saves none but still reports a count of 0.
                if (previewMode == 1 || (previewMode == 2 && e1.Approved == true))
                {
                    // The value SaveEquipment returns is summed, so three saved items that each
                    // return 1 report 3.
                    savedCount += SaveEquipment(e1, true);
                }
            }

            // The total is written to the console between two resource strings.
            Console.WriteLine(string.Concat(ResourceLookup.StringTable.GetString(35658), savedCount.ToString(),
                ResourceLookup.StringTable.GetString(35682)));
        }

        private void OnLibraryLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// As a DoWork handler this may run off the UI thread, so each step is marshalled to the
        /// form thread with Invoke and runs in the listed order. The two LibraryTaskDelegate calls
        /// each receive a single null argument.
        /// </summary>
        private void InitializeLibraryWork(object sender, DoWorkEventArgs e)
        {
            // The flag stays raised for the whole sequence. Rebinding symbolBindingSource in
            // BindGridSources can fire OnSelectedObjectChanged, which then skips its preview
            // redraw.
            isInputGridBusy = true;

            this.Invoke(new MethodInvoker(BindGridSources));
            this.Invoke(new MethodInvoker(BuildNavigationTree));
            this.Invoke(new LibraryTaskDelegate(LoadShapeFiles), new object[1]);
            this.Invoke(new LibraryTaskDelegate(LoadShapeTree), new object[1]);
            this.Invoke(new MethodInvoker(ResetTabSelection));
            this.Invoke(new MethodInvoker(SetTitleText));

            isInputGridBusy = false;
        }

        private void HandlePreviewClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnClosingSaveSettings(object sender, CancelEventArgs e)
        {
            barManager.Init(this, workspace);
        }

        private void HandleIdleEvent(object sender, EventArgs e)
        {
        }

        private void UpdateControlsEnabled(object sender, ListChangedEventArgs e)
        {
            // canEdit is forced to true on any list change, so Edit and Delete become enabled
            // whatever the bound list now holds.
            canEdit = true;
            editItem.Enabled = canEdit;
            deleteItem.Enabled = canEdit;
        }

        /// <summary>
        /// Shows the current equipment in the status bar and the form caption
        /// </summary>
        private void UpdateStatusBarText(object sender, EventArgs e)
        {
            Equipment equipment = null;

            // Details are refreshed before the null checks, so this runs even when there is no
            // current equipment.
            RefreshEquipmentDetails();

            equipment = equipmentBindingSource2.Current as Equipment;

            // The caption and status bar keep their old text when there is no current equipment,
            // or it lacks a name or a manufacturer.
            if (equipment == null || equipment.EquipmentName == null || equipment.UpToManufacturersByFKManufacturer == null)
                return;

            // The resource format receives manufacturer name, equipment name, connection name and
            // product name as arguments 0 to 3.
            this.Text = string.Format(ResourceLookup.StringTable.GetString(36170),
                equipment.UpToManufacturersByFKManufacturer.ManufacturerName, equipment.EquipmentName, equipment.es.Connection.Name, Application.ProductName);

            SetSbText(string.Format(ResourceLookup.StringTable.GetString(36234),
                equipment.EquipmentName.ToString(), equipment.InputsCollectionByFKEquip.Count.ToString(), equipment.OutputsCollectionByFkEquipment.Count.ToString()));

            // The grid initialization and preview timer below run only while selectAllCheck is
            // checked.
            if (!selectAllCheck.Checked)
                return;

            // The signals tab is focused before ForceInitialize on the input and output grids,
            // then focus returns to the equipment tab before the preview timer starts.
            signalsTabPage.Focus();
            inputsGrid.ForceInitialize();
            outputsGrid.ForceInitialize();
            equipmentTabPage.Focus();
            previewTimer.Enabled = true;
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Prepares grids, property editors and drawing previews when the library is loaded
        /// </summary>
        private void OnLibraryLoad(object sender, EventArgs e)
        {
            DisplayPropertyInfo selObj;
            int previewMode;
            bool runSymbolWorker;

            // Only Standard mode rebinds the equipment grids and installs a fresh property object.
            // Application.DoEvents between steps lets pending UI messages run during the long
            // load.
            if (EditMode == EquipmentLibraryEditModes.Standard)
            {
                equipmentBindingSource2.ResetBindings(true);
                BindPropertyGrids();
                Application.DoEvents();
                ConfigureEquipmentColumns();
                Application.DoEvents();

                // A new DisplayPropertyInfo with UserValues presets becomes the grid's selected
                // object, and its PropertyChanged events go to SyncCreationModeSelection.
                selObj = new DisplayPropertyInfo(PresetModes.UserValues);
                propertyGrid.SelectedObject = selObj;
                selObj.PropertyChanged += new PropertyChangedEventHandler(SyncCreationModeSelection);
                // The locations editor is attached to a nested property row whose category and
                // child names come from resource strings.
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(36306)].ChildRows[ResourceLookup.StringTable.GetString(36336)].Properties.RowEdit = locationsButtonEdit;
            }

            // These editor hookups run in every mode, unlike the Standard-only block above.
            locationsButtonEdit.ButtonClick += new ButtonPressedEventHandler(OnLocationsButtonPressed);
            propertyGrid.Rows[ResourceLookup.StringTable.GetString(36384)].ChildRows[ResourceLookup.StringTable.GetString(36414)].Properties.RowEdit = bodyColorButtonEdit;
            bodyColorButtonEdit.ButtonClick += new ButtonPressedEventHandler(OnBodyColorButtonPressed);

            BindSignalAndConnectorLists();
            Application.DoEvents();
            // Symbol selection is hooked here, but OnSelectedObjectChanged ignores it until
            // IsLocked is set at the end of this method.
            symbolBindingSource.CurrentItemChanged += new EventHandler(OnSelectedObjectChanged);

            if (editMode == EquipmentLibraryEditModes.Standard)
                refreshTimer.Enabled = true;

            // Each preview control gets a document with the common-block defaults applied before
            // its UCS axis and tooltips are turned off.
            drawingControl.EnsureDocument();
            ValidateDwg.EnsureAldaVioDefaults(drawingControl.ActiveDocument, workspace.GetCommonBlocksFolder());
            // Turn off UCS axis and tooltips in both previews
            drawingControl.ActiveDocument.ShowUCSAxis = false;
            drawingControl.ActiveDocument.EnableToolTips = false;

            drawingControl2.EnsureDocument();
            ValidateDwg.EnsureAldaVioDefaults(drawingControl2.ActiveDocument, workspace.GetCommonBlocksFolder());
            drawingControl2.ActiveDocument.ShowUCSAxis = false;
            drawingControl2.ActiveDocument.EnableToolTips = false;
            Application.DoEvents();

            // Outside Standard mode the initialization runs synchronously on the UI thread. In
            // Standard mode libraryWorker is started only when idle, because RunWorkerAsync on a
            // busy worker throws.
            if (editMode != EquipmentLibraryEditModes.Standard)
            {
                this.InitializeLibraryWork(null, null);
            }
            else if (!libraryWorker.IsBusy)
            {
                libraryWorker.RunWorkerAsync();
            }

            // Both branches switch the property object to FunctionalBlock mode, but only the
            // non-Standard branch redraws the preview at once. That branch needs
            // propertyGrid.SelectedObject to already hold a DisplayPropertyInfo, or it throws.
            if (EditMode != EquipmentLibraryEditModes.Standard)
            {
                selObj = (DisplayPropertyInfo)propertyGrid.SelectedObject;
                if (selObj == null)
                    throw new NullReferenceException(ResourceLookup.StringTable.GetString(36558));
                selObj.CreationMode = CreationModes.FunctionalBlock;
                UpdatePreview(drawingControl.ActiveDocument);
            }
            else
            {
                this.RefreshBindings(null, null);
                selObj = (DisplayPropertyInfo)propertyGrid.SelectedObject;
                if (selObj == null)
                    throw new NullReferenceException(ResourceLookup.StringTable.GetString(36496));
                selObj.CreationMode = CreationModes.FunctionalBlock;
            }
            Application.DoEvents();

            // The default of 1 does not survive a failed parse: int.TryParse sets previewMode to 0
            // on failure, so text such as "abc" disables the preview worker.
            previewMode = 1;
            int.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36620),
                ResourceLookup.StringTable.GetString(36662)), out previewMode);

            if (previewMode != 0)
            {
                // Any exception from starting the preview worker is swallowed and loading
                // continues.
                try
                {
                    previewWorker.RunWorkerAsync();
                }
                catch
                {
                }
            }

            // bool.TryParse writes false on failure, so the worker runs only when the setting text
            // parses as true, such as the supplied default "True".
            runSymbolWorker = true;
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36668),
                true.ToString()), out runSymbolWorker);

            if (runSymbolWorker)
                symbolWorker.RunWorkerAsync();

            Application.DoEvents();
            ApplyPaletteSettings();

            // The grid focus and selection handlers are attached only after loading has finished.
            equipmentGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedRowChangedNoOp);
            equipmentGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(OnSelectionChangedNoOp);
            startupTimer.Enabled = true;

            // Setting IsLocked last opens OnSelectedObjectChanged, so symbol changes raised during
            // loading leave the preview untouched.
            IsLocked = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Applies the current symbol to the property object and refreshes the preview
        /// </summary>
        private void OnSelectedObjectChanged(object sender, EventArgs e)
        {
            DisplayPropertyInfo selObj;
            Symbol symbol;

            if (!IsLocked)
                return;

            selObj = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            symbol = symbolBindingSource.Current as Symbol;

            if (symbol == null)
                return;

            // Choosing a symbol switches the property object to MechanicalFrontElevation mode and
            // stores the symbol before the redraw.
            selObj.CreationMode = CreationModes.MechanicalFrontElevation;
            selObj.SelectedSymbol = symbol;

            // The redraw is skipped while InitializeLibraryWork holds isInputGridBusy.
            if (!isInputGridBusy)
                UpdatePreview(drawingControl.ActiveDocument);
        }
        #endregion

        #region Load tables data and preview

        /// <summary>
        /// Load signal types and connectors lists from the DB
        /// </summary>
        private void BindSignalAndConnectorLists()
        {
            // Each lookup collection is loaded in full from the global equipment connection, then
            // sorted by a resource-defined expression before binding.
            SignalTypesCollection signalTypes = new SignalTypesCollection();
            ConnectorsCollection connectors;

            // For signal types table
            signalTypes.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            signalTypes.QueryReset();
            signalTypes.LoadAll();
            signalTypes.Sort = ResourceLookup.StringTable.GetString(36702);

            signalTypesSource.DataSource = null;
            signalTypesSource.DataSource = signalTypes;

            // For connectors table
            connectors = new ConnectorsCollection();
            connectors.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            connectors.QueryReset();
            connectors.LoadAll();
            connectors.Sort = ResourceLookup.StringTable.GetString(36722);

            connectorsSource.DataSource = null;
            connectorsSource.DataSource = connectors;
        }

        /// <summary>
        /// Binds the shape and symbol lists to their grids.
        /// </summary>
        private void BindGridSources()
        {
            shapesBindingSource.DataSource = stockShapes;
            shapesGrid.DataSource = shapesBindingSource;

            symbolBindingSource.DataSource = equipmentList;
            symbolGrid.DataSource = symbolBindingSource;
        }

        private void BindPropertyGrids()
        {
            // Both grids are cleared and rebound to the same equipmentBindingSource2, so they
            // share one current row. BuildDetailViews runs after the binding is in place.
            equipmentGrid.DataSource = null;
            detailsGrid.DataSource = null;

            equipmentGrid.DataSource = equipmentBindingSource2;
            detailsGrid.DataSource = equipmentBindingSource2;
            BuildDetailViews();
        }

        private void SetTitleText()
        {
            titleLabel.Text = StubHelpers.Echo(ResourceLookup.StringTable.GetString(35702));
        }

        internal void ResetTabSelection()
        {
            addButton2.Enabled = true;
            optionsPanel.Visible = false;
            creationModeGroup.SelectedIndex = 0;
        }

        #endregion

        #region Grid Properties

        /// <summary>
        /// Repaints the grid
        /// </summary>
        private void DrawColumnHeaderStandard(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Setting Handled stops the grid's default header painting, leaving only the
            // GridPainting drawing.
            GridPainting.DrawColumnHeader(e);
            e.Handled = true;
        }

        /// <summary>
        /// <see cref="DrawColumnHeaderStandard"/>
        /// </summary>
        private void DrawColumnHeaderCustom(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Same painting as DrawColumnHeaderStandard: Handled suppresses the default header
            // rendering.
            GridPainting.DrawColumnHeader(e);
            e.Handled = true;
        }

        #endregion
    }
}

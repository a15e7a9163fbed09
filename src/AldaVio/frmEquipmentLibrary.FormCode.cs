using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraVerticalGrid;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdObjects;
using SyroTia;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.CommandLine;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        #region Form code

        /// <summary>
        /// Selects the creation mode that matches the selected representation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncCreationModeSelection(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            DisplayPropertyInfo di = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            if (di == null)
                return;

            // The property name is lowercased before the compare, so the string-table entry must
            // be stored in lowercase to ever match. A change to any other property leaves the
            // radio group alone.
            if (e.PropertyName.ToLower() != ResourceLookup.StringTable.GetString(36752))
                return;

            // Indexes follow the item order of creationModeGroup, not the enum order:
            // ConceptLowDetail is 1, ConceptHighDetail is 2, MechanicalPlanView is 4 and
            // MechanicalSideElevation is 5. A mode not listed here keeps the current selection.
            switch (di.CreationMode)
            {
                case CreationModes.FunctionalBlock:
                    creationModeGroup.SelectedIndex = 0;
                    break;
                case CreationModes.ConceptHighDetail:
                    creationModeGroup.SelectedIndex = 2;
                    break;
                case CreationModes.ConceptLowDetail:
                    creationModeGroup.SelectedIndex = 1;
                    break;
                case CreationModes.MechanicalFrontElevation:
                    creationModeGroup.SelectedIndex = 3;
                    break;
                case CreationModes.MechanicalSideElevation:
                    creationModeGroup.SelectedIndex = 5;
                    break;
                case CreationModes.MechanicalPlanView:
                    creationModeGroup.SelectedIndex = 4;
                    break;
            }
        }

        /// <summary>
        /// Launches a color editor for the user to choose the body color of the selected representation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBodyColorButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DisplayPropertyInfo di = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            VectorDraw.Professional.Dialogs.frmColor oFrmColor;

            // A color that has no palette is given a new vdPalette before it is passed to the
            // color dialog.
            if (di.BodyColor.Palette == null)
            {
                di.BodyColor.Palette = new vdPalette();
            }
            oFrmColor = new VectorDraw.Professional.Dialogs.frmColor(di.BodyColor, false, true);

            // Only a confirmed choice repaints the grid and stores the settings.
            if (oFrmColor.ShowDialog() != DialogResult.Cancel)
            {
                propertyGrid.Refresh();
                // The whole DisplayPropertyInfo is persisted as its ToString() text under the
                // application settings path.
                SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36780), di.ToString());
            }
            // The dialog is disposed whether it was confirmed or cancelled.
            oFrmColor.Dispose();
        }

        /// <summary>
        /// Launches a dialog where descriptor locations can be defined for the selected representation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocationsButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ucDescriptorLocations oChild = new ucDescriptorLocations();
            // The representation GUID is read as text from the property grid and seeds the
            // dialog's current positions.
            string strRepresentationGuid = propertyGrid.Rows[ResourceLookup.StringTable.GetString(36828)].ChildRows[ResourceLookup.StringTable.GetString(36858)].Grid.EditingValue.ToString();
            oChild.InitDescriptorPositions(strRepresentationGuid);

            // Only a confirmed dialog writes the new locations back and persists the display
            // settings; Cancel leaves both unchanged.
            if (oChild.ShowDialog() != DialogResult.Cancel)
            {
                //Update the datacontrol with the info of the new descriptor locations
                this.propertyGrid.Rows[ResourceLookup.StringTable.GetString(36906)].ChildRows[ResourceLookup.StringTable.GetString(36936)]
                    .Grid.EditingValue = oChild.DescriptorLocations;

                DisplayPropertyInfo di = (DisplayPropertyInfo)propertyGrid.SelectedObject;
                SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(36984), di.ToString());
            }
            oChild.Dispose();
        }
        #endregion

        #region Grid controls
        /// <summary>
        /// Hides the internal columns of the equipment grid and sets the image editor
        /// </summary>
        private void ConfigureEquipmentColumns()
        {
            // BeginUpdate and EndUpdate bracket every change below so the view applies them in one
            // pass. EndUpdate must stay the last call.
            equipmentGridView.BeginUpdate();
            // Every name used here must match a column added in InitializeComponent, because the
            // lookup is by field name.
            equipmentGridView.Columns[equipmentCollection.Query.EquipmentGUID.ToString()].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37032)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37064)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37090)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37118)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37152)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37186)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37220)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37264)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37296)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37310)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37324)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37338)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37352)].Visible = false;
            // Puts this column first among the visible columns.
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37372)].VisibleIndex = 0;

            //Redefine columns
            pictureEditor.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // Squeeze scales large pictures down to fit the cell and shows smaller ones at their
            // own size.
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37386)].ColumnEdit = this.pictureEditor;

            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37400)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37428)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37460)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37494)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37526)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37560)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37592)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37624)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37660)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37696)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37722)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37744)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37780)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37814)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37824)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37858)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37884)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37904)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37924)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37954)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(37974)].Visible = false;
            equipmentGridView.Columns[equipmentCollection.Query.ModifiedBy.ToString()].Visible = false;
            equipmentGridView.Columns[equipmentCollection.Query.ModifiedOn.ToString()].Visible = false;
            equipmentGridView.Columns[equipmentCollection.Query.CreatedOn.ToString()].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(38008)].Visible = false;
            equipmentGridView.Columns[ResourceLookup.StringTable.GetString(38038)].Visible = false;
            equipmentGridView.Columns[(string)equipmentCollection.Query.ManufacturerID].Visible = false;
            equipmentGridView.Columns[(string)equipmentCollection.Query.AccessoryOf].Visible = false;
            equipmentGridView.EndUpdate();
        }
        #endregion

        #region Edit Events
        /// <summary>
        /// Displays a manufacturer dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewManufacturerClick(object sender, System.EventArgs e)
        {
            frmNewManufacturer oNewEq = new frmNewManufacturer(workspace);
            // The new manufacturer is added to the workspace's shared collection before the dialog
            // opens. This handler keeps it whatever the dialog returns.
            oNewEq.Manufacturer = workspace.DataAccess.GlobalManufacturersCollection.AddNew();
            oNewEq.ShowDialog();
            oNewEq.Dispose();
        }

        /// <summary>
        /// Displays the equipment wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewEquipmentClick(object sender, System.EventArgs e)
        {
            frmNewEquipmentWizard oNewEq = new frmNewEquipmentWizard(this.workspace, this);
            // The wizard is shown modeless, so this handler neither waits for it nor disposes it.
            oNewEq.Show();
        }

        /// <summary>
        /// Loads the button captions from the application settings
        /// </summary>
        internal void LoadButtonCaptions()
        {
            // At least ten comma-separated captions are required, in the order of the
            // InitializeLabelButton indexes 0 to 9. Fewer throws IndexOutOfRangeException, and
            // extras are ignored. A caption cannot contain a comma, because "A,B" becomes two
            // entries and shifts every later button by one.
            string strCaptions = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(38060), ResourceLookup.StringTable.GetString(38102));
            string[] captions = strCaptions.Split(new char[] { ',' });

            helpButton.Text = captions[0];
            backButton.Text = captions[1];
            nextButton.Text = captions[2];
            closeButton.Text = captions[3];
            cancelButton.Text = captions[4];
            applyButton.Text = captions[5];
            titleButton.Text = captions[6];
            addButton.Text = captions[7];
            importButton.Text = captions[8];
            resetButton.Text = captions[9];
        }

        #endregion

        #region Grid Layout Code

        /// <summary>
        /// Selects the rows that match the clicked button in both preview grids and refreshes the preview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncManufacturerRowSelection(object sender, System.EventArgs e)
        {
            // A sender that is not a SimpleButton throws InvalidCastException here; only a null
            // sender reaches the early return.
            DevExpress.XtraEditors.SimpleButton obj = (DevExpress.XtraEditors.SimpleButton)sender;
            if (obj == null)
                return;

            // While this flag is set, both SelectionChanged handlers skip their own preview
            // refresh. The preview is then rebuilt once at the end instead of once per matched
            // row.
            isSyncingSelection = true;
            // Rows whose label cell equals the button's caption are added to the selection. Rows
            // that are already selected stay selected.
            for (int f = 0; f <= this.inputsGridView.RowCount - 1; f++)
            {
                if (this.inputsGridView.GetRowCellValue(f, ResourceLookup.StringTable.GetString(38198)).ToString() == obj.Text)
                {
                    inputsGridView.SelectRow(f);
                }
            }
            for (int f = 0; f <= this.outputsGridView.RowCount - 1; f++)
            {
                if (this.outputsGridView.GetRowCellValue(f, ResourceLookup.StringTable.GetString(38210)).ToString() == obj.Text)
                {
                    outputsGridView.SelectRow(f);
                }
            }

            isSyncingSelection = false;
            // This is the single preview refresh for the whole sync, and it only runs when Live
            // Preview is checked.
            if (selectAllCheck.Checked)
                UpdatePreview(drawingControl.ActiveDocument);
        }
        #endregion

        /// <summary>
        /// Selection event handler for the inputs grid.
        /// Stores the selection state of each row and refreshes the preview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInputsSelectionChanged(System.Object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int rowHandle;
            // While previews are suppressed, the selection state is not copied into the rows
            // either.
            if (suppressPreviewUpdates)
                return;

            // Each row's selection state is copied into a hidden column so it travels with the row
            // data, not only with the view.
            for (rowHandle = 0; rowHandle <= inputsGridView.RowCount - 1; rowHandle++)
                inputsGridView.SetRowCellValue(rowHandle, inputsGridView.Columns[ResourceLookup.StringTable.GetString(38222)], inputsGridView.IsRowSelected(rowHandle));

            // The preview is refreshed only outside a bulk selection sync and only when the Live
            // Preview box is checked.
            if (isSyncingSelection == false && selectAllCheck.Checked == true)
                UpdatePreview(drawingControl.ActiveDocument);
        }

        /// <summary>
        /// Selection event handler for the outputs grid.
        /// Stores the selection state of each row and refreshes the preview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOutputsSelectionChanged(System.Object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int rowHandle;
            if (suppressPreviewUpdates)
                return;

            for (rowHandle = 0; rowHandle <= outputsGridView.RowCount - 1; rowHandle++)
                this.outputsGridView.SetRowCellValue(rowHandle, outputsGridView.Columns[ResourceLookup.StringTable.GetString(38246)], outputsGridView.IsRowSelected(rowHandle));

            if (isSyncingSelection == false && selectAllCheck.Checked == true)
                UpdatePreview(drawingControl.ActiveDocument);
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Equipment is saved before manufacturers. Afterwards the Save item stays disabled
            // until canEdit is set again.
            this.equipmentCollection.Save();
            this.manufacturersCollection.Save();
            canEdit = false;
            editItem.Enabled = canEdit;
        }

        /// <summary>
        /// Displays the "Add Ports" dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddPortsClick(object sender, System.EventArgs e)
        {
            // "as" yields null when nothing is current or the item is another type, and then
            // nothing happens.
            GlobalDataAccess.Equipment curEquipment = equipmentBindingSource2.Current as GlobalDataAccess.Equipment;

            if (curEquipment != null)
            {
                frmAddPorts oChild = new frmAddPorts(workspace, curEquipment.EquipmentGUID.Value, this);
                oChild.ShowDialog(this);
                oChild.Dispose();
                // After the modal dialog closes, the details and both signal lists are rebuilt so
                // any ports it added appear.
                RefreshEquipmentDetails();
                BindSignalAndConnectorLists();
            }
        }
    }
}

/*
 * Event handlers and helpers for the equipment library form. They search, filter and load
 * equipment records, discard or delete equipment, and bulk-edit or delete cells and rows in the
 * equipment, inputs and outputs grids. BuildEquipmentQuery produces a manufacturer-joined, ordered
 * query whose connection depends on lockCheckBox. RunSearch, LoadEquipment and
 * ApplyEquipmentFilter load that query into equipmentCollection or allEquipmentCollection, rebind
 * equipmentBindingSource2 and equipmentGrid, then refresh the details or preview. The checkboxes
 * defaultCheckBox, lockCheckBox and selectAllCheck, plus the isSearchActive flag, decide which
 * collection is loaded and which criteria apply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AldaVio.GlobalDataAccess;
using EntitySpaces.Interfaces;
using AldaVio.HelperClasses;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : XtraForm
    {
        #region Event Handlers

        private void DiscardEquipmentChanges(object sender, ItemClickEventArgs e)
        {
            // Reverts unsaved edits in both top-level collections. The current item's input and
            // output child collections are reverted separately below, and only when a current
            // Equipment exists.
            manufacturersCollection.RejectChanges();
            equipmentCollection.RejectChanges();

            Equipment eo = this.equipmentBindingSource2.Current as Equipment;

            if (eo != null)
            {
                eo.OutputsCollectionByFkEquipment.RejectChanges();
                eo.InputsCollectionByFKEquip.RejectChanges();
                // Restores the delete button to the form's edit permission after the discard.
                this.deleteItem.Enabled = this.canEdit;
            }
        }
        //--------------
        private void SaveSettings(object sender, EventArgs e)
        {
            // Stores the filter checkbox state as the text of bool.ToString ("True" or "False"),
            // then refreshes the details from the new setting.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(38270), this.filterCheckEdit.Checked.ToString());
            this.RefreshEquipmentDetails();
        }

        private void RunSearch(object sender, EventArgs e)
        {
            // defaultCheckBox picks the target. When checked, LoadEquipment fills
            // equipmentCollection; otherwise this method fills allEquipmentCollection itself.
            if (this.defaultCheckBox.Checked)
            {
                this.LoadEquipment(string.Concat(searchTextBox.Text, ResourceLookup.StringTable.GetString(38306)));
            }
            else
            {
                allEquipmentCollection.QueryReset();

                string st = null;
                // With empty search text st stays null, so BuildEquipmentQuery adds no LIKE
                // criteria. It only narrows to a fixed name when lockCheckBox is checked.
                if (!string.IsNullOrEmpty(searchTextBox.Text))
                {
                    st = string.Concat(searchTextBox.Text, ResourceLookup.StringTable.GetString(38312));
                }

                EquipmentQuery query = this.BuildEquipmentQuery(st);
                {
                    allEquipmentCollection.QueryReset();
                    allEquipmentCollection.Load(query);

                    // Clearing DataSource before reassigning it makes the binding source, and then
                    // the grid, drop the old binding and bind the freshly loaded collection.
                    equipmentBindingSource2.DataSource = null;
                    equipmentBindingSource2.DataSource = allEquipmentCollection;

                    equipmentGrid.DataSource = null;
                    equipmentGrid.DataSource = this.equipmentBindingSource2;

                    this.ApplyGridFormatting();
                }
            }

            // The preview is refreshed after either branch.
            this.UpdatePreview(this.drawingControl.ActiveDocument);
        }

        private void ApplyEquipmentFilter(object sender, EventArgs e)
        {
            // Clears the search box so the filter applies to an unsearched list.
            searchTextBox.Text = null;

            if (!this.defaultCheckBox.Checked)
            {
                // In non-default mode, allEquipmentCollection is reloaded (all rows, sorted by a
                // string-table sort expression) only when lockCheckBox is checked. Otherwise
                // nothing is reloaded here.
                if (this.lockCheckBox.Checked)
                {
                    allEquipmentCollection.QueryReset();
                    allEquipmentCollection.LoadAll();
                    allEquipmentCollection.Sort = ResourceLookup.StringTable.GetString(38406);
                    equipmentBindingSource2.ResetBindings(false);
                }
            }
            else
            {
                equipmentCollection.QueryReset();

                // While a search is active, equipmentCollection is limited to one equipment name
                // taken from the string table. Otherwise it gets the full unsearched query.
                if (this.isSearchActive)
                {
                    EquipmentQuery q = equipmentCollection.Query;

                    q.Where(equipmentCollection.Query.EquipmentName == ResourceLookup.StringTable.GetString(38374));

                    equipmentCollection.Query.Load();
                }
                else
                {
                    equipmentCollection.Load(this.BuildEquipmentQuery(null));
                    equipmentBindingSource2.ResetBindings(false);
                }
            }

            this.RefreshEquipmentDetails();
            this.UpdatePreview(this.drawingControl.ActiveDocument);
        }

        private void DeleteEquipment(object sender, EventArgs e)
        {
            Equipment eqment = this.equipmentBindingSource2.Current as Equipment;

            // Nothing happens when there is no current item or when it has no EquipmentGUID.
            if (eqment == null || !eqment.EquipmentGUID.HasValue)
            {
                return;
            }

            // Answering No aborts. The equipment name is formatted into the confirmation text.
            if (DialogResult.No == XtraMessageBox.Show(this, string.Format(ResourceLookup.StringTable.GetString(38474), eqment.EquipmentName), ResourceLookup.StringTable.GetString(38552), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }

            // The save and grid refresh run inside the HourGlass using scope, so it is disposed
            // when they finish, even if Save throws.
            using (HourGlass hourGlass = new HourGlass())
            {
                // Marking the entity deleted and then saving its owning collection is what
                // persists the removal. The grid is then refreshed to drop the row.
                eqment.MarkAsDeleted();
                eqment.Collection.Save();
                equipmentGrid.RefreshDataSource();
            }
        }

        private void ClearActiveTabCells(object sender, ItemClickEventArgs e)
        {
            // On the equipment tab only the equipment grid is affected.
            if (this.equipmentTabs.SelectedTabPage == equipmentTabPage)
            {
                this.ClearSelectedCells(equipmentGridView);
            }
            else
            {
                // Any tab other than the equipment tab clears cells in both the inputs grid and
                // the outputs grid.
                this.ClearSelectedCells(inputsGridView);
                this.ClearSelectedCells(outputsGridView);
            }
        }

        private void FillActiveTabCells(object sender, ItemClickEventArgs e)
        {
            // Uses the same tab rule as ClearActiveTabCells.
            if (this.equipmentTabs.SelectedTabPage == equipmentTabPage)
            {
                this.FillCellValues(equipmentGridView);
            }
            else
            {
                this.FillCellValues(inputsGridView);
                this.FillCellValues(outputsGridView);
            }
        }

        private void HandleEmptyClick(object sender, ItemClickEventArgs e)
        {
        }

        private void UpdateSelectionCounts(object sender, EventArgs e)
        {
            // Each grid with selected rows gets its own confirmation, inputs first. OnSaveClick is
            // then invoked with null arguments whatever the answers were.
            if (inputsGridView.SelectedRowsCount > 0)
            {
                // The row count is formatted into the message here, and ConfirmDeleteRows formats
                // the result once more with the count.
                this.ConfirmDeleteRows(inputsGridView, string.Format(ResourceLookup.StringTable.GetString(38570), inputsGridView.GetSelectedRows().Length.ToString()));
            }
            if (outputsGridView.SelectedRowsCount > 0)
            {
                this.ConfirmDeleteRows(outputsGridView, string.Format(ResourceLookup.StringTable.GetString(38662), outputsGridView.GetSelectedRows().Length.ToString()));
            }

            this.OnSaveClick(null, null);
        }

        /// <summary>
        /// Asks for confirmation and deletes the selected rows from 'gridView',
        /// then refreshes it.
        /// </summary>
        private void ConfirmDeleteRows(GridView gridView, string ats)
        {
            // Any answer other than Yes returns without deleting anything.
            if (DialogResult.Yes != XtraMessageBox.Show(string.Format(ats, gridView.GetSelectedRows().Length.ToString()), ResourceLookup.StringTable.GetString(38756), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            // A failed deletion shows the exception message instead of propagating it. The finally
            // block refreshes the grid whether or not deletion succeeded.
            try
            {
                gridView.DeleteSelectedRows();
            }
            catch (Exception deleteEx)
            {
                XtraMessageBox.Show(string.Concat(ResourceLookup.StringTable.GetString(38784), deleteEx.Message));
            }
            finally
            {
                gridView.RefreshData();
            }
        }

        #region Help methods
        private void ClearSelectedCells(GridView view)
        {
            // Every selected cell is set to an empty string, and the view is refreshed once after
            // the loop.
            GridCell[] cells = view.GetSelectedCells();
            int i = 0;
            //----
            while (i < cells.Length)
            {
                GridCell cell = cells[i];
                view.SetRowCellValue(cell.RowHandle, cell.Column, string.Empty);
                i++;
            }
            view.RefreshData();
        }
        #endregion

        private void ClearSelections(object sender, EventArgs e)
        {
            this.inputsGridView.ClearSelection();
            this.outputsGridView.ClearSelection();

            // Selections in both grids are always cleared. The preview is updated only when
            // selectAllCheck is checked.
            if (!this.selectAllCheck.Checked)
            {
                return;
            }
            this.UpdatePreview(this.drawingControl.ActiveDocument);
        }

        private void SelectAllRows(object sender, EventArgs e)
        {
            this.inputsGridView.SelectAll();
            this.outputsGridView.SelectAll();
        }

        private void FillCellValues(GridView gridView)
        {
            GridCell[] cells;
            int rowHandle, selectedRow;
            // Example: if GetSelectedRows returns handles 3, 5 and 7, row 3 is the source. Each
            // selected cell in rows 5 and 7 receives the value of the same column in row 3, and
            // row 3's own cells are left unchanged.
            int selectedRowCount = gridView.GetSelectedRows().Length;

            if (selectedRowCount == 0)
            {
                return;
            }

            selectedRow = gridView.GetSelectedRows()[0];
            cells = gridView.GetSelectedCells();

            for (int i = 0; i < cells.Length; i++)
            {
                GridCell cell = cells[i];
                rowHandle = cell.RowHandle;

                if (selectedRow != rowHandle)
                {
                    gridView.SetRowCellValue(cell.RowHandle, cell.Column, gridView.GetRowCellValue(selectedRow, cell.Column));
                }
            }

            gridView.RefreshData();
        }

        private void OpenForm(object sender, ItemClickEventArgs e)
        {
            // Closes this form.
            this.Close();
        }

        private void StopRefreshTimer(object sender, EventArgs e)
        {
            // Stops refreshTimer and starts backgroundWorker. BackgroundWorker.RunWorkerAsync
            // throws InvalidOperationException if the worker is still busy.
            this.refreshTimer.Enabled = false;
            this.backgroundWorker.RunWorkerAsync();
        }

        #endregion

        #region Private Methods
        private EquipmentQuery BuildEquipmentQuery(string searchText)
        {
            // The aliases "m" and "eq" name the manufacturer and equipment tables in the generated
            // SQL.
            ManufacturersQuery manuQuery = new ManufacturersQuery("m");
            EquipmentQuery equipmentQuery = new EquipmentQuery("eq");

            // Both queries get the same connection, since they are joined. A checked lockCheckBox
            // selects the community connection; otherwise the global equipment connection is used.
            if (!this.lockCheckBox.Checked)
            {
                manuQuery.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                equipmentQuery.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
            }
            else
            {
                manuQuery.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                equipmentQuery.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
            }

            //--

            manuQuery.es.DefaultConjunction = esConjunction.Or;
            // With Or as the default conjunction, the several Where arguments below are combined
            // with OR, so a row matches if any one field matches.
            equipmentQuery.es.DefaultConjunction = esConjunction.Or;

            // Selects the manufacturer name plus the equipment columns. The left join keeps
            // equipment that has no matching manufacturer, with a null ManufacturerName.
            equipmentQuery.Select(manuQuery.ManufacturerName, equipmentQuery);

            equipmentQuery.LeftJoin(manuQuery).On(manuQuery.ManuGUID == equipmentQuery.FKManufacturer);

            // Rows are sorted by manufacturer name first, then by equipment name.
            equipmentQuery.OrderBy(
                manuQuery.ManufacturerName.Ascending,
                equipmentQuery.EquipmentName.Ascending
                );

            if (!string.IsNullOrEmpty(searchText))
            {
                // The caller supplies any wildcard suffix in searchText. Synonyms and Category are
                // matched against the pattern with a literal "#" or "&" placed in front of it.
                equipmentQuery.Where(
                    manuQuery.ManufacturerName.Like(searchText),
                    equipmentQuery.EquipmentName.Like(searchText),
                    equipmentQuery.EquipmentDescription.Like(searchText),
                    equipmentQuery.Synonyms.Like("#" + searchText),
                    equipmentQuery.Category.Like("&" + searchText)
                    );
            }
            else if (this.lockCheckBox.Checked)
            {
                // Without search text under lockCheckBox, the query is restricted to one equipment
                // name from the string table.
                equipmentQuery.Where(equipmentQuery.EquipmentName == ResourceLookup.StringTable.GetString(38342));
            }

            return equipmentQuery;
        }

        private void LoadEquipment(string searchText)
        {
            // Unlike the non-default RunSearch path, this fills equipmentCollection and calls
            // ConfigureEquipmentColumns rather than ApplyGridFormatting.
            equipmentCollection.Load(this.BuildEquipmentQuery(searchText));

            equipmentBindingSource2.DataSource = null;
            equipmentBindingSource2.DataSource = equipmentCollection;
            equipmentGrid.DataSource = equipmentBindingSource2;

            this.ConfigureEquipmentColumns();
            this.RefreshEquipmentDetails();
        }

        private void SetStatusText(string text)
        {
            // Control.Refresh repaints the label immediately, so the text appears during long
            // synchronous work before the message loop runs again.
            statusLabel.Text = text;
            statusLabel.Refresh();
        }

        #endregion
    }
}
